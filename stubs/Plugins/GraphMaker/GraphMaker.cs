// Stand-in for the Graph Maker charting plug-in (WMG_*): the graphs hold their data; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class WMG_Graph_Manager : MonoBehaviour
{
}

public class WMG_Node : MonoBehaviour
{
}

public class WMG_Link : MonoBehaviour
{
}

public class WMG_Pie_Graph : WMG_Graph_Manager
{
	public List<float> sliceValues = new List<float>();
	public List<string> sliceLabels = new List<string>();
	public List<Color> sliceColors = new List<Color>();
	/// <summary>Set to redraw from the lists.</summary>
	public bool updateGraph;
}

public class WMG_Axis_Graph : WMG_Graph_Manager
{
	/// <summary>Series objects (each holds a WMG_Series).</summary>
	public List<GameObject> lineSeries = new List<GameObject>();
	public List<string> xAxisLabels = new List<string>();
}

public class WMG_Series : MonoBehaviour
{
	public List<Vector2> pointValues = new List<Vector2>();
	public bool showOddNumberOnly;
	public bool pointValuesChanged;

	public void setPointValuesChanged(bool val) { pointValuesChanged = val; }
}
