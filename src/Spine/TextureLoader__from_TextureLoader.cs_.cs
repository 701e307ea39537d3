/*
 * Contract with two calls: Load takes an atlas page and path, Unload takes a texture object.
 */
namespace Spine
{
    public interface TextureLoader
    {
        void Load(AtlasPage page, string path);
        void Unload(object texture);
    }
}
