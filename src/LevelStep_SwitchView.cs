/// <summary>
/// Level step that completes once its message has been displayed and the active level's camera view
/// equals viewTarget (default 1), then stops the GUI message and evidence and advances the level;
/// Init clears Displayed so the check waits for the message again.
/// </summary>
public class LevelStep_SwitchView : LevelStep {
    private int viewTarget = 1;

    public LevelStep_SwitchView(TextMessageEntity me, string _target, int _viewTarget) {
        TargetName = _target;
        Message = me;
        viewTarget = _viewTarget;
    }

    public override void Init() {
        base.Init();

        Displayed = false;
    }

    public override void Update() {
        base.Update();

        if (Displayed && Level.ActiveLevel.CameraView == viewTarget)
        {
            Accomplished = true;
            Level.ActiveLevel.GUIMessage.Stop();

            StopEvidence();
            Level.ActiveLevel.NextStep();
        }
    }
}
