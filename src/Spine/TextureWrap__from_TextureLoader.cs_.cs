/*
 * Lists three texture wrap modes, whose implicit values run 0, 1, 2 in order.
 */
namespace Spine
{
    public enum TextureWrap
    {
        MirroredRepeat,
        ClampToEdge,
        Repeat
    }
}
