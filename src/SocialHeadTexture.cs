using UnityEngine;

/// <summary>
/// A friend's head picture: BeforeLoadingImg shows until the picture at the url has loaded, with
/// LoadingImg over it meanwhile.
/// </summary>
public class SocialHeadTexture : MonoBehaviour
{
    public UISprite BeforeLoadingImg;
    public UISprite LoadingImg;
    public string HeadUrl;

    public void TryDisplayHead(string url)
    {
        HeadUrl = url;
    }
}
