/*
 * Sets this object's RawImage to a texture picked at random from Textures; if none are set,
 * Initialize leaves the image unchanged.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scenes.Main.Home.Scenes.Event.MiniGames.Sukima
{
    /// <summary>
    /// 障害物の絵を候補の中からランダムに選んで貼る
    /// </summary>
    public class TextureRandomizer : MonoBehaviour
    {
        public Texture2D[] Textures { get; set; }

        public void Initialize()
        {
            if (Textures == null || Textures.Length == 0) { return; }
            GetComponent<RawImage>().texture = Textures[Random.Range(0, Textures.Length)];
        }
    }
}
