/*
 * Base for UI panels that shows and hides them through a CanvasGroup added in Start. Show and Hide
 * change alpha and raycast blocking while the object stays active. Both need Start to have run
 * first, so subclasses that override Start must call base.Start.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour
{
    /// <summary>
    /// 是否处于显示状态
    /// </summary>
    private bool isShow = false;
    public bool IsShow 
    {
        get 
        {
            return isShow;
        }
    }

    /// <summary>
    /// 控制组件
    /// </summary>
    private CanvasGroup m_CanvasGroup;

    /// <summary>
    /// 子类继承的初始化，当该脚本实例化时便执行
    /// </summary>
    protected virtual void Start()
    {
        //获取Canvas组件
        m_CanvasGroup = gameObject.AddComponent<CanvasGroup>();
    }
    /// <summary>
    /// 显示面板
    /// </summary>
    public virtual void Show()
    {
        isShow = true;
        m_CanvasGroup.alpha = 1f;
        m_CanvasGroup.blocksRaycasts = true;
    }
    /// <summary>
    /// 隐藏面板
    /// </summary>
    public virtual void Hide()
    {
        isShow = false;
        m_CanvasGroup.alpha = 0f;
        m_CanvasGroup.blocksRaycasts = false;
    }
}
