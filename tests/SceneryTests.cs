/*
 * Checks small scene components and lookup tables, each built on fresh GameObjects rather than a
 * mission scene. They cover the star-rating sprite name, a child pool, an artificial horizon,
 * ground snapping, a two-sided halo, rubble spawning and fading, map grid lines, replay frame
 * storage, leaderboard ids and Rewired action names. Components that read their fields at start
 * are added to inactive objects made by Inactive, given their fields, then activated. Time is
 * advanced with Engine.Frame and Engine.Run.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SceneryTests : Hosted
{
    [Fact]
    public void StarsRoundDownToHalvesButTheTopBand()
    {
        // Ratings round down to a half, as 4.6 gives 45 and 1.5 stays 15. 4.8 lies in the top band
        // and gives 50, and NaN gives 00.
        Assert.Equal("stars_45", RHelper.GetStarsSpriteName(4.6f));
        Assert.Equal("stars_50", RHelper.GetStarsSpriteName(4.8f));
        Assert.Equal("stars_15", RHelper.GetStarsSpriteName(1.5f));
        Assert.Equal("stars_00", RHelper.GetStarsSpriteName(float.NaN));
    }

    [Fact]
    public void PoolHandsOutItsInactiveChildrenOnly()
    {
        var pool = Inactive("Pool", typeof(GameObjectPool));
        var a = new GameObject("a"); a.transform.parent = pool.transform; a.SetActive(false);
        // a is the only inactive child when the pool starts. The first PlayerInstantiate call
        // hands it out active and positioned, and the next returns null. PoolDestroy refuses an
        // object the pool does not own and deactivates its own.
        pool.SetActive(true);
        var stranger = new GameObject("stranger");
        var got = pool.GetComponent<GameObjectPool>().PoolInstantiate(new Vector3(1, 2, 3), Quaternion.identity);
        Assert.Same(a, got);
        Assert.True(a.activeSelf);
        Assert.Equal(new Vector3(1, 2, 3), a.transform.position);
        Assert.Null(pool.GetComponent<GameObjectPool>().PoolInstantiate(Vector3.zero, Quaternion.identity));
        Assert.False(pool.GetComponent<GameObjectPool>().PoolDestroy(stranger));
        Assert.True(pool.GetComponent<GameObjectPool>().PoolDestroy(a));
        Assert.False(a.activeSelf);
    }

    [Fact]
    public void HorizonKeepsOnlyTheParentsYaw()
    {
        var plane = new GameObject("plane");
        plane.transform.eulerAngles = new Vector3(30, 90, 10);
        var horizon = new GameObject("horizon");
        horizon.transform.parent = plane.transform;
        horizon.AddComponent<ArtificialHorizont>();
        // The parent has pitch 30, yaw 90 and roll 10; after one frame the horizon's world
        // rotation keeps only yaw 90.
        Engine.Frame();
        Vector3 e = horizon.transform.eulerAngles;
        Assert.Equal(0f, e.x, 2);
        Assert.Equal(90f, e.y, 2);
        Assert.Equal(0f, e.z, 2);
    }

    [Fact]
    public void AutoLevelSnapsToTheGroundOnLayer15TwiceThenStops()
    {
        var ground = new GameObject("ground") { layer = 15 };
        ground.AddComponent<BoxCollider>().size = new Vector3(100, 100, 100);
        var other = new GameObject("roof") { layer = 3 };
        other.transform.position = new Vector3(0, 500, 0);
        other.AddComponent<BoxCollider>().size = new Vector3(100, 1, 100);
        var house = new GameObject("house");
        house.transform.position = new Vector3(10, 300, 10);
        house.AddComponent<AutoLevel>();
        // Only layer 15 counts, so the roof at 500 on layer 3 is ignored. Nothing moves in the
        // first 0.1 s; by 0.3 s the house drops from 300 to 50, the top of the 100-unit box
        // centred at 0.
        Engine.Run(0.1f);
        Assert.Equal(300f, house.transform.position.y, 3);
        Engine.Run(0.2f);
        Assert.Equal(50f, house.transform.position.y, 3);
        // Raising the ground by 30 puts its top at 80, and the house follows on a second snap.
        ground.transform.position = new Vector3(0, 30, 0);
        Engine.Run(3.1f);
        Assert.Equal(80f, house.transform.position.y, 3);
        // After the second snap the house no longer moves, so it stays at 80 when the ground drops
        // back.
        ground.transform.position = Vector3.zero;
        Engine.Run(5f);
        Assert.Equal(80f, house.transform.position.y, 3);
    }

    [Fact]
    public void HaloShowsTheGroupFacingTheCameraAndNeitherSideways()
    {
        new GameObject("cam").AddComponent<Camera>();
        var front = new GameObject("front");
        var back = new GameObject("back");
        var halo = Inactive("halo", typeof(DirectionalHalo));
        halo.GetComponent<DirectionalHalo>().forwardGroup = front;
        halo.GetComponent<DirectionalHalo>().backwardGroup = back;
        // Unrotated, only the forward group shows. Turned 180 degrees, only the backward group
        // shows, and at 90 neither does; 0.6 s is allowed for each change.
        halo.SetActive(true);
        Engine.Frame();
        Assert.True(front.activeSelf);
        Assert.False(back.activeSelf);
        halo.transform.eulerAngles = new Vector3(0, 180, 0);
        Engine.Run(0.6f);
        Assert.False(front.activeSelf);
        Assert.True(back.activeSelf);
        halo.transform.eulerAngles = new Vector3(0, 90, 0);
        Engine.Run(0.6f);
        Assert.False(front.activeSelf || back.activeSelf);
    }

    [Fact]
    public void RubbleThrowsPiecesUpwardInTheSpawnersAxes()
    {
        // The piece count follows quality: level 3 gives 10 to 19 pieces and level 1 gives 2 to 5.
        QualitySettings.SetQualityLevel(3);
        var bits = new GameObject("bits").AddComponent<Rigidbody>();
        var spawner = Inactive("spawner", typeof(RubbleCreater));
        // Rolled 180 degrees about z, the spawner's up points down, so useUp throws every piece
        // with a world y velocity between -3 and -1.5.
        spawner.transform.eulerAngles = new Vector3(0, 0, 180);
        var rubble = spawner.GetComponent<RubbleCreater>();
        rubble.bits = bits;
        rubble.useUp = true;
        spawner.SetActive(true);
        Engine.Frame();
        var pieces = Clones();
        Assert.InRange(pieces.Count, 10, 19);
        foreach (var go in pieces) Assert.InRange(go.GetComponent<Rigidbody>().velocity.y, -3f, -1.5f);
        QualitySettings.SetQualityLevel(1);
        rubble.CreateObject();
        Assert.InRange(Clones().Count, 2, 5);
    }

    static List<GameObject> Clones()
    {
        var list = new List<GameObject>();
        // Each found clone is renamed, so the next Find returns another one and a later call does
        // not count it again. The loop stops when no bits(Clone) remains.
        for (GameObject go; (go = GameObject.Find("bits(Clone)")) != null; go.name = "counted") list.Add(go);
        return list;
    }

    [Fact]
    public void RubbleStopsEmittingThenGoesAfterTheFade()
    {
        var go = Inactive("rubble", typeof(DestroyRubble), typeof(ParticleEmitter));
        var rubble = go.GetComponent<DestroyRubble>();
        var second = new GameObject("smoke").AddComponent<ParticleEmitter>();
        rubble.particleEmitters = new[] { go.GetComponent<ParticleEmitter>(), second };
        rubble.time = 1f;
        var bare = Inactive("bare", typeof(DestroyRubble));
        bare.GetComponent<DestroyRubble>().particleEmitters = new ParticleEmitter[0];
        go.SetActive(true);
        bare.SetActive(true);
        // With time 1, both listed emitters are still on at 0.9 s and off by 1.1 s.
        Engine.Run(0.9f);
        Assert.True(go.GetComponent<ParticleEmitter>().emit);
        Engine.Run(0.2f);
        Assert.False(go.GetComponent<ParticleEmitter>().emit);
        Assert.False(second.emit);
        // The object survives to 3.9 s and is gone by 4.1 s, about three seconds after emission
        // stops; bare, with no emitters, is gone too. The == null checks use Unity's comparison
        // for destroyed objects.
        Engine.Run(2.8f);
        Assert.True(go != null);
        Engine.Run(0.2f);
        Assert.True(go == null && bare == null);
    }

    [Fact]
    public void MapLinesSpaceThirteenLinesAQuarterOfTheSizeApartAndRescale()
    {
        Screen.width = 1000; Screen.height = 500;
        var cam = new GameObject("map camera").AddComponent<Camera>();
        cam.orthographicSize = 40;
        var map = Inactive("map", typeof(MapLines));
        map.GetComponent<MapLines>().RefCamera = cam;
        map.SetActive(true);
        // Orthographic size 40 on a 1000 by 500 screen gives 13 lines per axis, 26 children in
        // all. They are spaced 10 apart, a quarter of 40, so they run from -60 to -60 + 12 × 10 =
        // 60.
        Assert.Equal(26, map.transform.childCount);
        Assert.Equal(-60f, map.transform.GetChild(0).localPosition.x, 3);
        Assert.Equal(10f, map.transform.GetChild(7).localPosition.x - map.transform.GetChild(6).localPosition.x, 3);
        Assert.Equal(60f, map.transform.GetChild(25).localPosition.z, 3);
        Assert.True(map.transform.GetChild(3).GetComponent<Renderer>().enabled);
        Assert.Equal(0.16f, map.transform.GetChild(0).localScale.x, 4);
        Engine.Frame();
        cam.orthographicSize = 80;
        Engine.Frame();
        // Doubling the size to 80 sets the line length to 240 on the next frame.
        Assert.Equal(240f, map.transform.GetChild(0).localScale.y, 3);
        // Deactivating removes every line child.
        map.SetActive(false);
        Engine.Frame();
        Assert.Equal(0, map.transform.childCount);
    }

    [Fact]
    public void ReplayFrameKeepsOneObjectFramePerObject()
    {
        var go = new GameObject("plane");
        var frame = new ReplayFrame();
        frame.ObjectFrames[go] = new ObjectFrame { Position = Vector3.up };
        // Assigning through the indexer replaces the entry, so one object keeps a single frame
        // whatever its frame type.
        frame.ObjectFrames[go] = new ObjectFrame2 { Position = Vector3.right, Events = "explosion" };
        Assert.Single(frame.ObjectFrames);
        Assert.Equal("explosion", frame.ObjectFrames[go].Events);
        Assert.Equal(string.Empty, new ObjectFrameCameraGroup().Events);
        // Add with an existing key throws ArgumentException, as Dictionary does.
        Assert.Throws<System.ArgumentException>(() => frame.ObjectFrames.Add(go, new ObjectFrame()));
    }

    [Fact]
    public void EveryLeaderboardNameMapsToItsOwnId()
    {
        Assert.Equal("YOUR_LEADERBOARD_ID_M11", LeaderboardIds.NameToIds[LeaderboardIds.m11]);
        Assert.Equal("YOUR_LEADERBOARD_ID_M14", LeaderboardIds.NameToIds[LeaderboardIds.m14]);
        // The map's count equals its number of distinct values, so no two names share an id.
        Assert.Equal(LeaderboardIds.NameToIds.Count, new HashSet<string>(LeaderboardIds.NameToIds.Values).Count);
    }

    [Fact]
    public void RewiredActionNamesAreWrittenAsTheInputMapHasThem()
    {
        // The action names as the input map spells them, case and spacing included.
        Assert.Equal("Horizontal Mov", RewiredActions.CLOCHE_AXIS_X);
        Assert.Equal("Vertical mov", RewiredActions.CLOCHE_AXIS_Y);
        Assert.Equal("Landing gear on/off", RewiredActions.LANDING_GEAR);
    }
}
