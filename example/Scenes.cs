// The scenes the example hosts: each builder creates the objects a scene of the game holds.
using UnityEngine;

public static class Scenes
{
    public static void Register()
    {
    }
}
