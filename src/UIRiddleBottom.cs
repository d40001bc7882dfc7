/*
 * Declares a window with no members of its own, so all of its behavior comes from UIWindow.
 */
using UnityEngine;

public class UIRiddleBottom : UIWindow
{
}
