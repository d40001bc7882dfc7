/*
 * At Start, sets a UILabel's line spacing to 12, but only when the language is Thai.
 */
using UnityEngine;
public class LabelFont5Localize : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        if (GameEnviroment.Instance.CurLanguage == Language.Thailand)
        {
            UILabel label = GetComponent<UILabel>();
            label.spacingY = 12;
        }
    }
}
