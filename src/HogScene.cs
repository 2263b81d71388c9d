using UnityEngine;

/// <summary>
/// A scene of layered images, read from XML by XmlManager; HogController builds and drives it.
/// </summary>
public class HogScene
{
    public enum LayerType
    {
        Item,
        Panel,
        Button,
    }

    public enum LayerStatus
    {
        Active,
    }

    public enum ImageType
    {
        Whole,
        Obscured,
        Complement,
        Hotspot,
    }

    public class Image
    {
        public class Cache
        {
            public GameObject go;
            public Texture2D texture;
            public Renderer renderer;
            public Mesh mesh;
        }

        public string name;
        public float x;
        public float y;
        public float z;
        public ImageType type;

        public Cache GetCache()
        {
            // TODO: The remaining engine scripts and helpers
            return null;
        }

        public void DestroyCache()
        {
            // TODO: The remaining engine scripts and helpers
        }
    }

    public class Layer
    {
        public string name;
        public LayerType type;
        public LayerStatus layerStatus;
        public Rect bounds;
        public Image[] images;
    }

    public Layer[] layers;

    public void HideLayerImage(Layer layer, ImageType type)
    {
        // TODO: The remaining engine scripts and helpers
    }

    public void ShowLayerImage(Layer layer, ImageType type)
    {
        // TODO: The remaining engine scripts and helpers
    }

    public bool LayerHasImageType(Layer layer, ImageType type)
    {
        // TODO: The remaining engine scripts and helpers
        return false;
    }

    public bool HitTestLayer(Layer layer, Vector2 worldPoint)
    {
        // TODO: The remaining engine scripts and helpers
        return false;
    }

    public void HideAll()
    {
        // TODO: The remaining engine scripts and helpers
    }

    public void ShowAll()
    {
        // TODO: The remaining engine scripts and helpers
    }

    public void MoveLayer(float dx, float dy)
    {
        // TODO: The remaining engine scripts and helpers
    }
}
