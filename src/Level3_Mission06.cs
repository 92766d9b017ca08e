/*
 * Builds a five-step mission as an ordered list: carrier takeoff, a timed low-altitude leg toward
 * PLT, a fly-to and a reconnaissance of PLT under the same 165 altitude limit, then a landing near
 * PLT. Each step is configured right after it is added. The landing step is also kept in a field,
 * so SetStep can give it its briefing text only once that step is reached.
 */
using UnityEngine;

public class Level3_Mission06 : Level_Mission
{
    private LevelStep_LandingNear scarlnd;

    protected override void Awake()
    {
        base.Awake();

        Steps.Add(new LevelStep_TakeOffCarrier());
        // Steps[Steps.Count - 1] always refers to the step added on the line above, so these
        // assignments must stay after the Add.
        Steps[Steps.Count - 1].TargetName = "CAR";
        Steps[Steps.Count - 1].TargetGO = GameObject.Find("Carrier");
        Steps[Steps.Count - 1].Distance = 1000;
        Steps[Steps.Count - 1].MessageBriefing = Localization.Get("msg_takeoffcarrier");
        Steps[Steps.Count - 1].Message = TextMessageEntity.CreateLocalized("msg_clearedtakeoff");
        Steps[Steps.Count - 1].AudioClipName = "takeoffcarrier";

        LevelStep_FlyUnder lsfu = new LevelStep_FlyUnder();
        lsfu.TargetName = "PLT";
        lsfu.TargetGO = GameObject.Find("PLT");
        lsfu.AltLimit = 165F;
        lsfu.timeLeft = 20;
        lsfu.Message = TextMessageEntity.CreateLocalized("msg_flyunder500");
        lsfu.AudioClipName = "avoidradars500";
        Steps.Add(lsfu);

        LevelStep lsf = new LevelStep_FlyTo();
        lsf.TargetName = "PLT";
        lsf.TargetGO = GameObject.Find("PLT");
        lsf.AltLimit = 165F;
        lsf.Distance = 2500;
        lsf.Message = TextMessageEntity.CreateLocalized("msg_flytotarget");
        lsf.AudioClipName = "flytotarget";
        Steps.Add(lsf);

        // lsf is pointed at a new object, so the FlyTo step already in Steps keeps its own
        // settings.
        lsf = new LevelStep_Recoinssance();
        lsf.TargetName = "PLT";
        lsf.TargetGO = GameObject.Find("PLT");
        lsf.AltLimit = 165F;
        lsf.Distance = 2000;
        lsf.MessageBriefing = Localization.Get("msg_level3mission06_01");
        lsf.Message = TextMessageEntity.CreateLocalized("msg_approachrecord");
        lsf.AudioClipName = "approachrecord";
        Steps.Add(lsf);

        scarlnd = new LevelStep_LandingNear();
        
        scarlnd.TargetGO = GameObject.Find("PLT");
        scarlnd.TargetName = "PLT";
        scarlnd.Distance = 1000;
        scarlnd.Message = TextMessageEntity.CreateLocalized("msg_level3mission06_03");
        
        Steps.Add(scarlnd);
    }

    public override void SetStep(int StepIndex)
    {
        // Index 4 is scarlnd's position in Steps, as the fifth step added. Its briefing is set
        // before base.SetStep so that it is in place when the base receives the index.
        if (StepIndex == 4)
        {
            scarlnd.MessageBriefing = Localization.Get("msg_level3mission06_02");
        }
        base.SetStep(StepIndex);
    }
}
