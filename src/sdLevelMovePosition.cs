/*
 * Teleports whatever enters this physics trigger to the position of target. In a PVE level, an
 * entering object that carries sdMainChar is also told to take the new position at once, with
 * control forbidden. In other level types, only the transform is moved.
 */
using UnityEngine;

public class sdLevelMovePosition : sdPhysicsTrigger {
    public GameObject target;

    void Start() {
        // Puts the collider in trigger mode so that entering objects pass through and raise enter
        // events instead of colliding.
        collider.isTrigger = true;
    }

    // OnEnter 事件处理
    protected override void WhenEnterTrigger(GameObject obj, int[] param) {
        base.WhenEnterTrigger(obj, param);
        if (OnceLife) {
            // 关闭
            live = false;
        }
        DoMove(obj);
    }

    void DoMove(GameObject obj) {
        if (OnceLife) {
            // 关闭
            live = false;
        }
        if (null != target && null != obj) {
            // With no current level instance, nothing is moved.
            if (null == sdGameLevel.instance) return;
            var tmpeLvType = sdGameLevel.instance.levelType;
            switch (tmpeLvType) {
                case sdGameLevel.LevelType.PVE:
                    {
                        // NodeTrigger将直接传送到指定节点
                        obj.transform.position = this.target.transform.position;

                        var _mainChar = obj.GetComponent<sdMainChar>();
                        // An object without sdMainChar has already been moved above. Returning
                        // here skips only the character call and the log line.
                        if (null == _mainChar) return;

                        sdMainChar mainChar = _mainChar as sdMainChar;
                        // Passes the position that was just assigned, along with the character's
                        // current facing, so the character's own motion state matches the
                        // teleport.
                        mainChar.OnAction(ActionType.PositionImmediately, mainChar.transform.position, mainChar.GetDirection(), MotionType.motionForbidControl);
                    }
                    break;
                default:
                    // NodeTrigger将直接传送到指定节点
                    obj.transform.position = this.target.transform.position;
                    break;
            }

            Debug.LogWarning("Warp!");
        }
    }
}
