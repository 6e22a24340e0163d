// Stand-ins for the outside code that the scripts call (not the real packages): the
// post-processing stack, Unity's Standard Assets and the Vungle ad SDK, with no network.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.PostProcessing
{
    public class PostProcessingBehaviour : MonoBehaviour { }

    public static class GraphicsUtils
    {
        public static void Destroy(Object obj) => Object.Destroy(obj);
    }
}

namespace UnityStandardAssets.Cameras
{
    public class AutoCam : MonoBehaviour { }
}

namespace UnityStandardAssets.CrossPlatformInput
{
    public static class CrossPlatformInputManager
    {
        public static float GetAxis(string name) => Input.GetAxis(name);
    }
}

public class AdFinishedEventArgs
{
    public bool WasCallToActionClicked;
    public bool IsCompletedView;
}

// The ad network's SDK: an ad loads at once and every view completes.
public static class Vungle
{
    static HashSet<string> loaded = new HashSet<string>();
    public static event Action<string, bool> adPlayableEvent;
    public static event Action<string> onAdStartedEvent;
    public static event Action<string, AdFinishedEventArgs> onAdFinishedEvent;
    public static event Action<string> onLogEvent;
    public static event Action onInitializeEvent;

    public static void init(string appId, string[] placements) => onInitializeEvent?.Invoke();
    public static bool isAdvertAvailable(string placementId) => loaded.Contains(placementId);

    public static void loadAd(string placementId)
    {
        loaded.Add(placementId);
        adPlayableEvent?.Invoke(placementId, true);
    }

    public static void playAd(string placementId)
    {
        onAdStartedEvent?.Invoke(placementId);
        loaded.Remove(placementId);
        onAdFinishedEvent?.Invoke(placementId, new AdFinishedEventArgs { IsCompletedView = true });
    }

    internal static void Reset()
    {
        loaded.Clear();
        adPlayableEvent = null;
        onAdStartedEvent = null;
        onAdFinishedEvent = null;
        onLogEvent = null;
        onInitializeEvent = null;
    }
}
