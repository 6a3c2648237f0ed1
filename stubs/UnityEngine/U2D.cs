// Stand-in for UnityEngine.U2D.SpriteAtlas (not Unity): a named set of sprites.
using System.Collections.Generic;

namespace UnityEngine.U2D
{
    public class SpriteAtlas : Object
    {
        private readonly Dictionary<string, Sprite> sprites;

        /// <summary>A blank atlas (standing for art that isn't there): every sprite asked for is a blank one of that name.</summary>
        public SpriteAtlas() { }

        /// <summary>An atlas of these sprites (the stand-in's asset loaders make it).</summary>
        internal SpriteAtlas(IEnumerable<Sprite> sprites)
        {
            this.sprites = new Dictionary<string, Sprite>();
            foreach (var s in sprites) this.sprites[s.name] = s;
        }

        public int spriteCount => sprites?.Count ?? 0;

        /// <summary>Copies the sprites into the array (as many as fit); returns how many it copied.</summary>
        public int GetSprites(Sprite[] target)
        {
            var n = 0;
            if (sprites != null)
                foreach (var s in sprites.Values)
                {
                    if (n >= target.Length) break;
                    target[n++] = s;
                }
            return n;
        }

        public Sprite GetSprite(string name)
        {
            if (sprites == null) return Sprite.Create(new Texture2D(0, 0) { name = name }, new Rect(0, 0, 0, 0), Vector2.zero);
            return sprites.TryGetValue(name, out var s) ? s : null;
        }
    }
}
