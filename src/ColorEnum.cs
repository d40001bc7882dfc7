/// <summary>
/// The role of a label, which LabelColor styles for each skin.
/// </summary>
public enum ColorEnum
{
    MainBtn,
    BaseColor,
    BoardText,
    BoardText2,
}
