using UnityEngine;
using Tapdaq;

/// <summary>
/// Keeps a video ad loaded through the ad SDK and shows it; the next one is loaded after each show.
/// </summary>
public class TapdaqManager : SingeltonBase<TapdaqManager>
{
    public BasicCallBack onVideoClosed;

    void Awake()
    {
        AdManager.LoadVideo();
    }

    public bool IsVideoAdLoaded
    {
        get { return AdManager.IsVideoReady(); }
    }

    public void ShowVideo()
    {
        AdManager.ShowVideo(OnVideoClosed);
    }

    void OnVideoClosed()
    {
        AdManager.LoadVideo();
        BasicCallBack closed = onVideoClosed;
        onVideoClosed = null;
        if (closed != null)
            closed();
    }
}
