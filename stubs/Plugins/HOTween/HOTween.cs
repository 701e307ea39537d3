// Stand-in for the HOTween tweening library: ActorInfo imports its namespace and uses nothing from it.
namespace Holoville.HOTween
{
}
