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
        // Built at run time; private, so the XML never holds it.
        private Cache m_Cache;

        public Cache GetCache()
        {
            if (m_Cache == null)
            {
                m_Cache = new Cache();
            }
            return m_Cache;
        }

        public void DestroyCache()
        {
            if (m_Cache != null && m_Cache.go != null)
            {
                GameObject.Destroy(m_Cache.go);
            }
            m_Cache = null;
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
        SetImagesActive(layer, type, false);
    }

    public void ShowLayerImage(Layer layer, ImageType type)
    {
        SetImagesActive(layer, type, true);
    }

    public bool LayerHasImageType(Layer layer, ImageType type)
    {
        foreach (Image image in layer.images)
        {
            if (image.type == type)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// A point (world units) hits a layer inside its bounds while one of its images is shown.
    /// </summary>
    public bool HitTestLayer(Layer layer, Vector2 worldPoint)
    {
        if (!layer.bounds.Contains(worldPoint))
        {
            return false;
        }
        foreach (Image image in layer.images)
        {
            GameObject go = image.GetCache().go;
            if (go != null && go.activeSelf)
            {
                return true;
            }
        }
        return false;
    }

    public void HideAll()
    {
        foreach (Layer layer in layers)
        {
            SetImagesActive(layer, null, false);
        }
    }

    public void ShowAll()
    {
        foreach (Layer layer in layers)
        {
            SetImagesActive(layer, null, true);
        }
    }

    /// <summary>
    /// Moves every image of the scene, and the layer bounds with them.
    /// </summary>
    public void MoveLayer(float dx, float dy)
    {
        foreach (Layer layer in layers)
        {
            layer.bounds.x += dx;
            layer.bounds.y += dy;
            foreach (Image image in layer.images)
            {
                GameObject go = image.GetCache().go;
                if (go != null)
                {
                    go.transform.position += new Vector3(dx, dy, 0f);
                }
            }
        }
    }

    // A null type means every image of the layer.
    private static void SetImagesActive(Layer layer, ImageType? type, bool active)
    {
        foreach (Image image in layer.images)
        {
            GameObject go = image.GetCache().go;
            if (go != null && (type == null || image.type == type))
            {
                go.SetActive(active);
            }
        }
    }
}
