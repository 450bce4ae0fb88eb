/*
 * Review prompt that hides itself after wiring its two buttons. Either button closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReviewPanel : MonoBehaviour
{
    private Button noThanksBtn;
    private Button reviewBtn;
    private int num;

    private void Start()
    {
        //获取组件
        noThanksBtn = transform.Find("bg/NoThanksBtn").GetComponent<Button>();
        reviewBtn = transform.Find("bg/ReviewBtn").GetComponent<Button>();
        //初始化UI
        noThanksBtn.onClick.AddListener(OnNoThanksBtn);
        reviewBtn.onClick.AddListener(OnReviewBtn);
        gameObject.SetActive(false);
    }
    
    private void OnNoThanksBtn()
    {
        gameObject.SetActive(false);
    }

    private void OnReviewBtn()
    {
        // Comment runs only once. The flag is set to 1 and saved under the isShow key, so later
        // presses just close the panel.
        if (UIGameManager._instance.isShow == 0)
        {
            UIGameManager._instance.Comment();
            UIGameManager._instance.isShow = 1;
            PlayerPrefs.SetInt(PersonData.isShow, UIGameManager._instance.isShow);
        }
        gameObject.SetActive(false);
    }
}
