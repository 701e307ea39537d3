using System.Collections.Generic;

// all pathfinding scripts should implement this interface.
public interface IWMG_Path_Finding {
	List<WMG_Link> FindShortestPathBetweenNodes(WMG_Node fromNode, WMG_Node toNode);
	/// <summary>
	/// Same endpoints as above, plus the includeRadii switch.
	/// </summary>
	List<WMG_Link> FindShortestPathBetweenNodesWeighted(WMG_Node fromNode, WMG_Node toNode,bool includeRadii);
}
