/*
 * Builds the 3D map for the area that holds the player's reached stage. ShowMap picks the area
 * from CapsConfig.MapAreaEndStages, and ChangeMapArea swaps in that area's prefab, spaces its
 * stage points along z, and sets each blocker and riddle from DB and LocalUser data. Virtual hooks
 * let a derived map draw sprites, blockers, riddle views and effects, and Update keeps the riddle
 * countdowns current.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The 3D map of the current area, built from the level map: its stages, blockers and riddles.
/// </summary>
public class MapController : MonoBehaviour
{
    /// <summary>
    /// How the last ShowMap moved the player: HaveStar when a newer stage opened since the previous
    /// show.
    /// </summary>
    public enum MoveFlow
    {
        None,
        HaveStar,
    }

    public static MapController Instance { get; set; }

    public float HeadXOffset;
    public float HeadYOffset;
    public float HeadZOffset;

    protected GameObject m_map3DObj;
    protected GameObject m_curMapAreaObj;
    protected int m_curMapIndex;
    protected Transform[] m_mapStages;
    /// <summary>
    /// First stage number of the current area: 1 for area 0, otherwise the previous area's end
    /// stage plus one.
    /// </summary>
    private int m_firstStage;
    private List<KeyValuePair<int, TimeNumber3D>> m_riddleTimes = new List<KeyValuePair<int, TimeNumber3D>>();

    /// <summary>
    /// Shows the area of the player's stage. A stage opened since the map last showed plays its
    /// open effects, and the move is HaveStar.
    /// </summary>
    public MoveFlow ShowMap()
    {
        int curStage = LocalUser.Current.StageAvailableCount;
        int index = 0;
        // Finds the first area whose end stage reaches curStage, stopping at the last area; with
        // ends {20, 45, 70}, stage 30 gives index 1 and stage 80 gives index 2.
        while (index < CapsConfig.MapAreaEndStages.Length - 1 && curStage > CapsConfig.MapAreaEndStages[index])
        {
            index++;
        }
        ChangeMapArea(index);
        // Clamps to the area's last stage so the head has a point; in that example, stage 80 in
        // area 2 (stages 46 to 70) becomes 70.
        curStage = System.Math.Min(curStage, m_firstStage + m_mapStages.Length - 1);

        Vector3 pos = m_mapStages[GetIndexFromStageNum(curStage)].localPosition;
        GameObject head = Instantiate(Resources.Load("StartObjects/PlayerHead")) as GameObject;
        head.transform.parent = m_curMapAreaObj.transform;
        head.transform.localPosition = new Vector3(pos.x + HeadXOffset, pos.y + HeadYOffset, pos.z + HeadZOffset);

        // The previous value is read before it is overwritten; 0, as on a first show, plays no
        // effects.
        int lastShown = DB.GetInt("MapShownStage");
        DB.SetInt("MapShownStage", curStage);
        if (lastShown > 0 && curStage > lastShown)
        {
            ShowStageEffect(curStage);
            PlayStageDisplayEffect(curStage);
            return MoveFlow.HaveStar;
        }
        return MoveFlow.None;
    }

    private void ChangeMapArea(int index)
    {
        m_curMapIndex = index;
        m_firstStage = index == 0 ? 1 : CapsConfig.MapAreaEndStages[index - 1] + 1;
        if (m_map3DObj == null)
        {
            m_map3DObj = new GameObject("Map3D");
            m_map3DObj.transform.parent = transform;
        }
        // Only one area object is kept under Map3D; the old one goes before the new prefab is
        // loaded.
        if (m_curMapAreaObj != null)
        {
            Destroy(m_curMapAreaObj);
        }
        m_curMapAreaObj = Instantiate(Resources.Load("Maps/MapArea" + (index + 1))) as GameObject;
        m_curMapAreaObj.name = "MapArea" + (index + 1);
        m_curMapAreaObj.transform.parent = m_map3DObj.transform;
        // Runs before m_mapStages is rebuilt, so the hook sees the new index and first stage but
        // the previous area's stage points (null on the first call).
        OnChangeMapArea(index);

        // Stages are laid out evenly up to the area's end point.
        m_mapStages = new Transform[CapsConfig.MapAreaEndStages[index] - m_firstStage + 1];
        for (int i = 0; i < m_mapStages.Length; i++)
        {
            // Each Stage child named by its stage number must exist in the prefab, since its
            // transform is used on the next line.
            m_mapStages[i] = m_curMapAreaObj.transform.Find("Stage" + (m_firstStage + i));
            // Float division: with end z 200 and 20 stages, stage 1 sits at z 10 and stage 20 at z
            // 200.
            m_mapStages[i].localPosition = new Vector3(0, 0, CapsConfig.MapAreaEndPoszArray[index] * (i + 1) / m_mapStages.Length);
            RefreshStageSprites(m_firstStage + i, m_mapStages[i]);
        }

        List<CapsConfig.MapBlocker> blockers = CapsConfig.MapBlockers[index];
        for (int i = 0; i < blockers.Count; i++)
        {
            RefreshCurrentBlocker(m_curMapAreaObj.transform.Find("Blocker" + (i + 1)), blockers[i].Stage, GetBlockerState(blockers[i].Stage));
        }
        RefreshRiddles();
    }

    /// <summary>
    /// Shows each riddle of the area in its state, keeping the countdowns ticking, and puts the
    /// riddle guide on the first riddle whose box can be opened (stage -1, with the area's last
    /// riddle, when there is none).
    /// </summary>
    private void RefreshRiddles()
    {
        m_riddleTimes.Clear();
        Transform guide = null;
        int guideStage = -1;
        for (int level = 1; level <= RiddleManager.Singleton.GetRiddleTotoalCount(); level++)
        {
            int stage = RiddleManager.Singleton.GetOpenStage(level);
            // Only riddles whose open stage lies in this area are placed and ticked.
            if (stage < m_firstStage || stage >= m_firstStage + m_mapStages.Length)
            {
                continue;
            }
            Transform riddle = m_curMapAreaObj.transform.Find("RiddleStage" + level);
            riddle.localPosition = m_mapStages[GetIndexFromStageNum(stage)].localPosition;
            TimeNumber3D time = RefreshRiddleStage(riddle, level);
            if (time != null)
            {
                m_riddleTimes.Add(new KeyValuePair<int, TimeNumber3D>(level, time));
            }
            // guide is replaced by each later riddle until one is CAN_OPEN; with none, it ends on
            // the area's last riddle and guideStage stays -1.
            if (guideStage == -1)
            {
                guide = riddle;
                guideStage = RiddleManager.Singleton.GetLevelState(level) == RiddleManager.LevelState.CAN_OPEN ? stage : -1;
            }
        }
        RefreshRiddleFTUE(guide, guideStage);
    }

    private BlockerState GetBlockerState(int stage)
    {
        // A passed flag wins over stars; otherwise any star on the blocker's own stage makes it
        // Available, e.g. StageStars[19] = 2 for a blocker at stage 20.
        if (DB.GetInt("BlockerPassed" + stage) == 1)
        {
            return BlockerState.Passed;
        }
        return LocalUser.Current.StageStars[stage - 1] > 0 ? BlockerState.Available : BlockerState.Locked;
    }

    /// <summary>
    /// Passes the first blocker of the area that the player has reached.
    /// </summary>
    public virtual void OpenBlock()
    {
        List<CapsConfig.MapBlocker> blockers = CapsConfig.MapBlockers[m_curMapIndex];
        // Passed and Locked blockers are skipped; when none is Available nothing changes.
        int i = blockers.FindIndex(b => GetBlockerState(b.Stage) == BlockerState.Available);
        if (i >= 0)
        {
            DB.SetInt("BlockerPassed" + blockers[i].Stage, 1);
            RefreshCurrentBlocker(m_curMapAreaObj.transform.Find("Blocker" + (i + 1)), blockers[i].Stage, BlockerState.Passed);
        }
    }

    public int GetIndexFromStageNum(int stageNum)
    {
        // Stage 46 in an area starting at 46 gives 0; a stage outside the area gives an index
        // outside m_mapStages.
        return stageNum - m_firstStage;
    }

    public void RefreshStage(int stageNum)
    {
        RefreshStageSprites(stageNum, m_mapStages[GetIndexFromStageNum(stageNum)]);
    }

    public void SetStageHelp(bool show)
    {
        m_curMapAreaObj.transform.Find("StageHelp").gameObject.SetActive(show);
    }

    void Update()
    {
        foreach (var time in m_riddleTimes)
        {
            time.Value.SetSecond(RiddleManager.Singleton.GetCountDownLeftTime(time.Key));
        }
        OnUpdate();
    }

    /// <summary>
    /// Clears the riddle's old view; the game's map puts the view for its state there.
    /// </summary>
    public virtual TimeNumber3D RefreshRiddleStage(Transform parent, int level)
    {
        // Children are removed from last to first; a derived map then puts the state's view back
        // and returns its countdown, if any.
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            Destroy(parent.GetChild(i).gameObject);
        }
        return null;
    }

    protected virtual void PlayStageDisplayEffect(int stage)
    {
        SetStageHelp(false);
    }

    // Hooks for the game's map.
    public virtual void RefreshStageSprites(int stageNum, Transform stageTrans)
    {
    }

    public virtual void OnChangeMapArea(int index)
    {
    }

    protected virtual void RefreshCurrentBlocker(Transform blocktrans, int blockStage, BlockerState state)
    {
    }

    public virtual void RefreshRiddleFTUE(Transform riddle, int stage)
    {
    }

    public virtual void ShowStageEffect(int num)
    {
    }

    protected virtual void OnUpdate()
    {
    }
}
