// Stand-in for UnityEngine.U2D (not the real library): a sprite atlas that hands out blank sprites by name.
namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        public Sprite GetSprite(string name) => new Sprite { name = name };
    }
}
