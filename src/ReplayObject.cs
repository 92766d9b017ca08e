/*
 * Base for objects recorded in replays: each registers with the active level on Start. Events
 * queued between samples are joined with semicolons and attached to the next recorded frame, and
 * playback applies a frame's position and rotation.
 */
using UnityEngine;

public class ReplayObject : MonoBehaviour
{
    protected string PendingReplayEvents = string.Empty;

    public void AddPendingReplayEvents(string ReplayEvent)
    {
        // No events are queued during replay playback.
        if (!Master.Replay)
        {
            if (!string.IsNullOrEmpty(PendingReplayEvents))
                PendingReplayEvents += ";";
            PendingReplayEvents += ReplayEvent;
        }
    }

    protected virtual void Start()
    {
        Level.ActiveLevel.ReplayObjectList.Add(this.gameObject);
    }

    public virtual void SetReplayFrame(ObjectFrame Frame)
    {
        transform.position = Frame.Position;
        transform.eulerAngles = Frame.EulerAngles;
    }

    public virtual void InitReplay(ObjectFrame Frame)
    {
        this.transform.position = Frame.Position;
        this.transform.eulerAngles = Frame.EulerAngles;
    }

    public virtual ObjectFrame RecordReplayFrame()
    {
        ObjectFrame ret = new ObjectFrame();
        ret.Position = transform.position;
        ret.EulerAngles = transform.eulerAngles;
        ret.Events = PendingReplayEvents;
        // Cleared after each sample so that each event lands in one frame only.
        PendingReplayEvents = string.Empty;
        return ret;
    }

    public static void CreateInstance(string resourceName)
    {
    }
}
