/*
 * Stores one local position per skin name and, when enabled outside the first editor pass, moves
 * the object to the entry that matches the current skin. In the editor, the first enable copies
 * the current position into all three entries. bInited is serialized, so this seeding happens only
 * once per object.
 */
using UnityEngine;

[ExecuteInEditMode]
public class SkinOffset : MonoBehaviour {
    [SerializeField] bool bInited = false;

	// Use this for initialization
	void Start () {
        SkinsName[0] = "CookieCrush";
        SkinsName[1] = "CandyWorld";
        SkinsName[2] = "CookieBlast";
        SkinsName[2] = "FishCrush";
	}
	void OnEnable () {
        // On the first enable, OnEnable runs before Start, so the name comparison below reads the
        // SkinsName values stored on the component.
        if (bInited == false && Application.isPlaying == false)
        {
            for (int i = 0; i < 3; ++i)
            {
                xOffSet[i] = transform.localPosition.x;
                yOffSet[i] = transform.localPosition.y;
            }
            bInited = true;
        }
        else
        {
            for (int i = 0; i < 3; ++i)
            {
                if (SkinsName[i] == GameEnviroment.Instance.CurSkin.ToString())
                {
                    // Z is reset to 0. If no name matches, the position stays as it is.
                    transform.localPosition = new Vector3(xOffSet[i], yOffSet[i], 0);
                }
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
        
	}
    public string[] SkinsName = new string[3];
    public float[] xOffSet = new float[3];
    public float[] yOffSet = new float[3];
}
