/*
 * Plays an open clip on the window's Animation component when shown and a close clip when closed.
 * It polls each frame through UniRx until the clip stops, then calls WindowStart after opening or
 * the base Close after closing.
 */
using UnityEngine;
using System;
using UniRx;
namespace Otogi
{
  public class AnimationWindow : Window
  {
    public string OpenAnimationName = "DialogOpen";
    public string CloseAnimationName = "DialogClose";
    public Animation WindowAnimation;

    public override void Show(Arguments args)
    {
      base.Show(args);

      // Looks up the Animation component only when none was assigned.
      WindowAnimation = WindowAnimation ?? GetComponent<Animation>();
      WindowAnimation.Play(OpenAnimationName);
      Observable.EveryUpdate()
        .Where(_ => !WindowAnimation.IsPlaying(OpenAnimationName))
        .Take(1)
        .Subscribe(_ => WindowStart())
        .AddTo(autoDisposable);
    }


    public override void Close()
    {
      WindowAnimation = WindowAnimation ?? GetComponent<Animation>();
      WindowAnimation.Play(CloseAnimationName);
      Observable.EveryUpdate()
        .Where(_ => !WindowAnimation.IsPlaying(CloseAnimationName))
        .Take(1)
        .Subscribe(_ => base.Close())
        .AddTo(autoDisposable);
    }

    protected virtual void WindowStart()
    {
    }
  }
}
