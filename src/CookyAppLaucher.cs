/*
 * Launcher whose only override supplies a new CookyApplication as the app.
 */
using UnityEngine;


public class CookyAppLaucher : BaseAppLauncher
{

    protected override BaseApplication CreateApp()
    {
        return new CookyApplication();
    }

}
