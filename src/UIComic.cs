public class UIComic : UIWindow
{
}
