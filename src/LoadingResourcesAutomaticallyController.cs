/*
 * Reads a list of texture names from XML at start, loads each texture from the matching folder,
 * and on each GUI pass draws them all stretched over the screen in list order, so later textures
 * cover earlier ones.
 */
using UnityEngine;

public class LoadingResourcesAutomaticallyController : MonoBehaviour
{
    private Texture2D[] textures;
    private Rect screenRect;
    
    protected void Start()
    {
        // Screen size is read once here; the rectangle does not follow later changes.
        this.screenRect = new Rect(0f, 0f, Screen.width, Screen.height);
        LayerData data = (LayerData) XmlManager.LoadInstanceAsXml(Application.loadedLevelName + "/Main Menu/LayerData", typeof(LayerData));
        this.textures = new Texture2D[data.names.Length];
        for (int i = 0; i < data.names.Length; i++)
        {
            this.textures[i] = (Texture2D) Resources.Load(Application.loadedLevelName + "/Main Menu/" + data.names[i], typeof(Texture2D));
        }
    }

    protected void OnGUI()
    {
        for (int i = 0; i < textures.Length; i++)
        {
            GUI.DrawTexture(this.screenRect, this.textures[i]);
        }
    }
}
