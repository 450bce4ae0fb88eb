/// <summary>
/// 面板名, 与Canvas下的面板物体同名
/// </summary>
public enum PanelName
{
    /// <summary>
    /// Must equal the name of a Canvas child holding a BasePanel, or UIGameManager.Awake throws.
    /// </summary>
    StartImage,
}
