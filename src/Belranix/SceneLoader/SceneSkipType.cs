/*
 * Enumerates scene-skip modes; Button is explicitly zero, so a default value means Button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Belranix.SceneLoader
{
    public enum SceneSkipType
    {
        Button = 0,
        Instant,
        InstantComplete,
        AnyKey
    }
}
