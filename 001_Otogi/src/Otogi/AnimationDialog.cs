/*
 * Plays the "DialogOpen" clip on wake and calls DialogStart once it stops; Close plays
 * "DialogClose" and calls Finish when that clip ends.
 */
using UniRx;
using UnityEngine;
using UnityEngine.UI;

namespace Otogi
{
public class AnimationDialog : Dialog {

	private Animation dialogAnimation;
	
	protected override void DialogAwake(Arguments inArgs) {
		this.dialogAnimation = GetComponent<Animation>();
		this.dialogAnimation.Play("DialogOpen");
		// Polls every frame; First makes DialogStart fire a single time, and AddTo ends the
		// subscription with this object.
		Observable.EveryUpdate().Where(_ => !this.dialogAnimation.IsPlaying("DialogOpen")).First().Subscribe(_ => {this.DialogStart();}).AddTo(this);
	}	

	protected virtual void DialogStart() {
	}

	protected override void Close() {
		this.dialogAnimation.Play("DialogClose");
		Observable.EveryUpdate().Where(_ => !this.dialogAnimation.IsPlaying("DialogClose")).Subscribe(_ => this.Finish()).AddTo(this);
	}	
}
}
