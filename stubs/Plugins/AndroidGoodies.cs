// Stand-in for the device's package manager: this app's own identifier is installed, plus any
// package ids the host lists in InstalledPackages.
using System.Collections.Generic;
using UnityEngine;

namespace DeadMosquito.AndroidGoodies
{
    public static class AndroidUtils
    {
        public static readonly List<string> InstalledPackages = new List<string>();

        public static bool IsPackageInstalled(string package) => package == Application.identifier || InstalledPackages.Contains(package);
    }
}
