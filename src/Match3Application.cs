using System;
using DataAnalyticsMT;
using UnityEngine;

/// <summary>
/// Loads the game one step a frame behind the loading panel, then opens the map.
/// </summary>
public class Match3Application : BaseApplication
{
    private const int LoadingStepCount = 6;

    protected GameObject m_loadingHead;
    protected float loadingStartX;
    protected float loadingBarLength = 500f;
    protected bool m_bLoadingFinished = false;
    private int m_loadingStep = 0;

    public Match3Application()
    {
        // The version is set first, so that crash reports and the saved data carry it.
        CustomConfig.InitVersionCode();
    }

    /// <summary>
    /// 0 before the first loading step, 100 after the last.
    /// </summary>
    public float LoadingProgress
    {
        get { return m_loadingStep * 100f / LoadingStepCount; }
    }

    public override void Init()
    {
        base.Init();
        m_loadingHead = GameObject.Find("NGUIRootUI/LoadingPanel/LoadingHead");
        loadingStartX = m_loadingHead.transform.localPosition.x;
        LoadLocalData();
        EnterLoading();
    }

    public override void Update()
    {
        if (!m_bLoadingFinished)
        {
            m_loadingStep++;
            OnLoadingSteps(m_loadingStep);
            OnProgressed(LoadingProgress);
            if (m_loadingStep == LoadingStepCount)
            {
                m_bLoadingFinished = true;
                m_loadingHead.transform.parent.gameObject.SetActive(false);
                GlobalVars.InitFinished = true;
                mCurGameState = new LoginState();
                mCurGameState.Enter();
            }
        }
        base.Update();
    }

    /// <summary>
    /// Reads the player's saved data; the client version saved by the previous run becomes
    /// LastClientVersionNumber.
    /// </summary>
    public virtual void LoadLocalData()
    {
        GlobalVars.TimeNow = DateTime.Now;
        GlobalVars.LastClientVersionNumber = DB.GetInt("ClientVersion");
        DB.SetInt("ClientVersion", GameEnviroment.Instance.clientVersionNumber);
        LocalUser.Load();
    }

    public virtual void EnterLoading()
    {
        Debug.Log("Loading " + GameEnviroment.Instance.GAVersion);
    }

    /// <summary>
    /// Step 1 reads the game config, step 5 starts the riddles and tutorials.
    /// </summary>
    public virtual void OnLoadingSteps(int step)
    {
        if (step == 1)
        {
            ConfigOperator config = ConfigOperator.Load("Config");
            CustomConfig.Init(config);
            CustomConfig.InitBuildConfig(config);
        }
        else if (step == 5)
        {
            new RiddleManager();
            new FtueManager();
        }
    }

    protected virtual void OnProgressed(float progress)
    {
    }
}
