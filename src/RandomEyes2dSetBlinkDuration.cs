/*
 * On entering its state, the action resolves the target GameObject, fetches its RandomEyes2D
 * component and forwards blinkDuration to SetBlinkDuration, then calls Finish so it runs once per
 * entry rather than every frame.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Set RandomEyes2D blink duration.")]
    public class RandomEyes2dSetBlinkDuration : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes2D))]
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        public FsmOwnerDefault gameObject;
        public FsmFloat blinkDuration;

        private GameObject randomEyesObj;
        private RandomEyes2D randomEyes;

        public override void Reset()
        {
            gameObject = null;
            randomEyesObj = null;
            randomEyes = null;
        }

        public override void OnEnter()
        {
            DoAction();
            Finish();
        }

        private void DoAction()
        {
            randomEyesObj = Fsm.GetOwnerDefaultTarget(gameObject);
            randomEyes = randomEyesObj.GetComponent<RandomEyes2D>();
            // Unity's object truth test skips the call when the object has no RandomEyes2D, so the
            // action finishes without effect.
            if (randomEyes)
            {
                randomEyes.SetBlinkDuration(blinkDuration.Value);
            }
        }
    }
}
