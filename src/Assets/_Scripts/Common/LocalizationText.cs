/*
 * At Start, replaces the Text's content, which serves as the lookup key, with its localized value.
 */
using UnityEngine.UI;
using UnityEngine;

public class LocalizationText : MonoBehaviour
{
    void Start()
    {
        string key = GetComponent<Text>().text;
        GetComponent<Text>().text = LocalizationManager.GetInstance.GetValue(key);
    }
}
