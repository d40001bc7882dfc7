/*
 * For Thai only, restyles a UILabel at Start with an outline, a gradient, font size 42 and no
 * letter spacing, and moves it 8 units down.
 */
using UnityEngine;
public class LabelFont3Localize : MonoBehaviour {

	// Use this for initialization
	void Start () {

        if (GameEnviroment.Instance.CurLanguage == Language.Thailand)
        {
            UILabel label = GetComponent<UILabel>();
            label.effectStyle = UILabel.Effect.Outline;
            label.fontSize = 42;
            label.spacingX = 0;
            // The shift is relative to the current position, so each Start of this component
            // lowers the label by another 8 units.
            label.transform.localPosition = new Vector3(label.transform.localPosition.x, label.transform.localPosition.y - 8, label.transform.localPosition.z);
            label.effectColor = new Color(0.2f, 0.149f, 0.07f);
            label.gradientTop = new Color(1f, 1f, 1f);
            label.gradientBottom = new Color(0.854f, 0.66f, 0.27f);
            label.applyGradient = true;
        }
	}
}
