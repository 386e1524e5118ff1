// Stand-in for DOTween's Tween (the DOTween asset cannot be had here): it plays while the mover
// that owns it (SWS) is moving.
namespace DG.Tweening
{
    public class Tween
    {
        internal bool playing;

        public bool IsPlaying() => playing;
    }
}
