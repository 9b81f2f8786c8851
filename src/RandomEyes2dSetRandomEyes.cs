/*
 * On entering its state, the action finds RandomEyes2D on the target GameObject and passes the
 * status flag to SetRandomEyes, then finishes at once.
 */
using UnityEngine;
using HutongGames.PlayMaker;

namespace CrazyMinnow.SALSA.PlayMaker
{
	[ActionCategory("SALSA with RandomEyes")]
    [Tooltip("Enable or disable RandomEyes2D random eye movement.")]
    public class RandomEyes2dSetRandomEyes : FsmStateAction
    {
        [RequiredField]        
        [CheckForComponent(typeof(RandomEyes2D))]
        [Tooltip("A GameObject with a RandomEyes2D component.")]
        public FsmOwnerDefault gameObject;
        /// <summary>
        /// The flag is read only at the moment the state is entered, so changing it afterwards has
        /// no effect until the state is entered again.
        /// </summary>
        public FsmBool status;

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
            if (randomEyes)
            {
                randomEyes.SetRandomEyes(status.Value);
            }
        }
    }
}
