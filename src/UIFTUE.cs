/// <summary>
/// The tutorial window.
/// </summary>
public class UIFTUE : UIWindow
{
}
