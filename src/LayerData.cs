/// <summary>
/// The texture names of a level's layers, read from XML by XmlManager.
/// </summary>
public class LayerData
{
    public string[] names;
}
