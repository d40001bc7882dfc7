/*
 * Picks the next popup on the map: a queued window when the map guide is off, the move brought
 * stars and nothing is showing; otherwise a one-time gift bag offer, then the base popup check.
 */
using UnityEngine;

public class CookyMapUI : MapUI
{
    private bool m_checkedGiftBagPop = false;

    public CookyMapUI()
    {
    }

    public override void CheckPopUpWindow(MapController.MoveFlow moveToType)
    {
        if(!GlobalVars.InMapFTUE &&
           (GlobalVars.InMapNeedPopWindowQueue.Count > 0) && 
           (moveToType == MapController.MoveFlow.HaveStar) && 
           (LoginState.Instance.GetPopUpWindow() == null))
        {
            LoginState.Instance.PopUpWindow(GlobalVars.InMapNeedPopWindowQueue.Dequeue());
        }
        else
        {
            if(!m_checkedGiftBagPop)
            {
                // Set before the tests, so the gift bag is considered only on the first call, even
                // when it is not shown then.
                m_checkedGiftBagPop = true;
                // 只有没有新手指引才弹 gift
                if(FtueManager.Instance == null || !FtueManager.Instance.HasFtue())
                {
                    if(LocalUser.Current.StageAvailableCount > 1)
                    {
                        // 如果可以领取奖励不弹出
                        int id = 0;
                        if(!LocalUser.Current.CanGetDailyReward(out id))
                        {
                            UIGift.analyticsPosition = "Login";
							UIGift.PopGitBag(-1, false, true, true);
                        }
                    }
                }
            }

            CheckPopUpWindow();
        }
    }
}
