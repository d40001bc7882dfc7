/*
 * Drives the map's stage visuals: point sprites by star count, blocker markers by state, riddle
 * entrances with their guide marker, and an egg particle for a newly opened stage. Each override
 * calls its MapController base first, then adjusts the objects under the given transforms.
 * OnChangeMapArea creates the particle for the area, ShowStageEffect only moves it and raises a
 * flag, and the next OnUpdate shows it, so it appears one update after the request.
 */
using UnityEngine;
using System;
using System.Linq;

/// <summary>
/// Map controller.
/// </summary>
public class CookyMapController : MapController
{
    private GameObject m_stageBrokeEffect = null;
    private GameObject m_eggParticle = null;
    private bool m_isShowStageOpenEffect = false;

    /// <summary>
    /// Registers this object as the shared Instance on construction and fixes the Head offsets at x
    /// 0, y 6, z 4.
    /// </summary>
    public CookyMapController()
    {
        Instance = this;
        HeadYOffset      = 6;
        HeadZOffset      = 4;
        HeadXOffset      = 0;
    }

	public override void RefreshStageSprites(int stageNum,Transform stageTrans)
	{
		base.RefreshStageSprites(stageNum, stageTrans);

        var meshAtlas = stageTrans.FindComponent<MeshAtlas>("Point");
		// StageStars is indexed from zero while stage numbers start at 1, so stage 3 reads
		// StageStars[2]; with 2 stars the sprite is MapPointStar2, or MapPointStar2_hard when
		// stage 3 appears in HardStages.
		int stars = LocalUser.Current.StageStars[stageNum - 1];
		if(CapsConfig.HardStages.Count(p=>p.StageNum == stageNum) > 0)
		{
            meshAtlas.spriteName = string.Concat("MapPointStar", stars, "_hard");
		}
		else
		{
            meshAtlas.spriteName = string.Concat("MapPointStar", stars);
		}
	}

    protected override void PlayStageDisplayEffect(int stage)
    {
        base.PlayStageDisplayEffect(stage);
        //Show Stage
        Timer.AddDelayFunc(0.5f, () =>
        {
            AudioController.Play("BoardOut");
            RefreshStage(stage);

            SetStageHelp(true);
        });
    }


    public override void OnChangeMapArea(int index)
    {
        base.OnChangeMapArea(index);
        // Each call instantiates a new hidden particle at the 3D map's origin; the field keeps
        // only the latest one.
        UnityEngine.Object obj = Resources.Load("Effects/EggEffect");
        m_eggParticle = Instantiate(obj) as GameObject;
        m_eggParticle.transform.parent = m_map3DObj.transform;
        m_eggParticle.transform.localScale = Vector3.one;
        m_eggParticle.transform.localPosition = Vector3.zero;
        m_eggParticle.SetActive(false);
    }

    public override void OpenBlock()
    {
        base.OpenBlock();
        BaseApplication.BaseSingleton.mCurGameState.ClosePopUpWindow(true, false);
        UIWindow flashWindow = UIWindowManager.Singleton.CreateWindow<UIWindow>("UIFlash", UIWindowManager.Anchor.Center, false, true);
        flashWindow.ShowWindow(); 
    }

	protected override void RefreshCurrentBlocker(Transform blocktrans,int blockStage,BlockerState state)
    {
		base.RefreshCurrentBlocker(blocktrans, blockStage, state);
        Transform pointObj = blocktrans.FindComponent<Transform>("Point");


		// The blocker's place in this map's list, plus one, names its passed background: the
		// second blocker (index 1) uses Blocker2Passed, and a stage not in the list gives -1 + 1,
		// so Blocker0Passed.
		int startIndex = CapsConfig.MapBlockers[m_curMapIndex].FindIndex(p => p.Stage == blockStage) + 1;

		Transform bgObj = m_curMapAreaObj.transform.FindComponent<Transform>("Blocker"  + startIndex + "Passed");

        // Locked hides point and background, Passed shows only the background and hides the whole
        // blocker, Available shows only the point; other states change nothing here.
        if (BlockerState.Locked == state)
        {
            pointObj.gameObject.SetActive(false);
            bgObj.gameObject.SetActive(false);
        }
        else if (BlockerState.Passed == state)
        {
            pointObj.gameObject.SetActive(false);
            bgObj.gameObject.SetActive(true);
			blocktrans.gameObject.SetActive(false);
        }
        else if (BlockerState.Available == state)
        {
			bgObj.gameObject.SetActive(false);
            pointObj.gameObject.SetActive(true);
        }
    }


	public override TimeNumber3D RefreshRiddleStage(Transform parent, int level)
	{
		base.RefreshRiddleStage(parent, level);

		RiddleManager.LevelState levelState = RiddleManager.Singleton.GetLevelState(level);
		// The prefab is chosen by the state's integer value, so each LevelState needs a matching
		// Riddle prefab under Resources.
		GameObject riddlePrefab = Resources.Load("StartObjects/Riddle/Riddle" + levelState.ToInt()) as GameObject;
		var riddleObj = GameObject.Instantiate<GameObject>(riddlePrefab);
		riddleObj.transform.parent = parent;
		riddleObj.transform.localPosition = Vector3.zero;
		riddleObj.transform.localScale = Vector3.one;
		riddleObj.transform.localRotation = Quaternion.Euler(0, 0, 0);
		switch (levelState)
		{
		case RiddleManager.LevelState.LOCKED:
			FractionNumber3D progressFraction = riddleObj.transform.FindChild<FractionNumber3D>("NumberPassed");
			// RiddleProgress is indexed from zero, so level 1 reads RiddleProgress[0].
			progressFraction.SetNumber(LocalUser.Current.RiddleProgress[level - 1], RiddleManager.SubLevelCount);
			break;
		case RiddleManager.LevelState.CAN_NOT_OPEN:
		case RiddleManager.LevelState.CAN_OPEN:
			FractionNumber3D starFraction = riddleObj.transform.FindChild<FractionNumber3D>("NumberStar");
			int curStar = LocalUser.Current.TotalStar;
			int levelStar = RiddleManager.Singleton.GetTotalStar(level);
			// The star count turns green once it reaches the requirement: 40 of 50 is red, 50 of
			// 50 green.
			if (curStar < levelStar)
			{
				starFraction.NumeratorSurName = "RiddleProgressRedNum";
			}
			else
			{
				starFraction.NumeratorSurName = "RiddleProgressGreenNum";
			}
			starFraction.SetNumber(curStar, levelStar);
			break;
		case RiddleManager.LevelState.OPENING:
			TimeNumber3D timeNumber = riddleObj.transform.FindChild<TimeNumber3D>("NumberTime");
			timeNumber.SetSecond(RiddleManager.Singleton.GetCountDownLeftTime(level));
			// Only the opening state hands its countdown back to the caller; every other state
			// returns null.
			return timeNumber;
		}

		return null;
	}

	public override void RefreshRiddleFTUE(Transform riddle, int stage)
	{
        if (riddle == null)
        {
			return;
        }
		base.RefreshRiddleFTUE(riddle, stage);

		// A stage of -1 means no riddle guide should show, so any existing guide marker, kept on
		// the parent map, is removed.
		if (stage == -1)
		{
			Transform oldRiddlePoint = riddle.parent.Find("RiddlePoint");
			if (oldRiddlePoint != null)
			{
				GameObject.Destroy(oldRiddlePoint.gameObject);
			}
			return;
		}
		// The marker sits beside the riddle on the map, is reused when one exists, and copies the
		// riddle's local position, scale and rotation.
		Transform map = riddle.parent;
		Transform riddlePoint = map.Find("RiddlePoint");
        if(riddlePoint == null)
        {
			GameObject riddlePrefab = Resources.Load("StartObjects/Riddle/RiddlePoint") as GameObject;
			riddlePoint = GameObject.Instantiate<GameObject>(riddlePrefab).transform;
			riddlePoint.name = "RiddlePoint";
        }
		riddlePoint.parent = map;
		riddlePoint.localPosition = riddle.localPosition;
		riddlePoint.localScale = riddle.localScale;
		riddlePoint.localRotation = riddle.localRotation;
	}

	public override void ShowStageEffect(int num)
    {
        m_isShowStageOpenEffect = true;
        int index = GetIndexFromStageNum(num);
        if (m_eggParticle != null)
        {
            m_eggParticle.transform.position = m_mapStages[index].position;
        }
    }

    protected override void OnUpdate()
    {
        // Clearing the flag after one pass makes each ShowStageEffect show the particle once and
        // schedule a single hide after a Timer delay of 3.
        if (m_isShowStageOpenEffect)
        {
            if (m_eggParticle != null)
            {
                m_eggParticle.SetActive(true);
                Timer.AddDelayFunc(3, () =>
                {
                    m_eggParticle.SetActive(false);
                });
            }
            else
            {
                Debug.LogError("EggParticle is Null");
            }
            m_isShowStageOpenEffect = false;
        }
    }
}
