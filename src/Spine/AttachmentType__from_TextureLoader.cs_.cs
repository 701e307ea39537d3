/*
 * Names four attachment kinds, whose implicit values follow member order, 0 to 3.
 */
namespace Spine
{
    public enum AttachmentType
    {
        region,
        boundingbox,
        mesh,
        skinnedmesh
    }
}
