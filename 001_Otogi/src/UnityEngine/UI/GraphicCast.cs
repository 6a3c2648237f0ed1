/*
 * A UI Graphic whose mesh is always empty, so it draws nothing.
 */
namespace UnityEngine.UI
{
    public class GraphicCast : Graphic
    {
        protected override void OnPopulateMesh(VertexHelper vh)
        {
            base.OnPopulateMesh(vh);
            // Discards the rectangle the base call just built.
            vh.Clear();
        }
    }
}
