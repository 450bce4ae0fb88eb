/*
 * Panel that wires its close button and then hides itself in Start. Closing only deactivates the
 * object.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ad2Panel : MonoBehaviour
{
    private Button closeBtn;

    private void Start()
    {
        //获取组件
        closeBtn = transform.Find("bg/CloseBtn").GetComponent<Button>();
        //添加事件
        closeBtn.onClick.AddListener(OnCloseBtn);
        //初始化UI界面
        gameObject.SetActive(false);
    }
    private void OnCloseBtn()
    {
        gameObject.SetActive(false);
    }
}
