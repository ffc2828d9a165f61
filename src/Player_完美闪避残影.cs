/*
 * Destroys its own GameObject two seconds after Start.
 */
using UnityEngine;

public class Player_完美闪避残影 : MonoBehaviour
{
    void Start()
    {
        Invoke(nameof(F_延时销毁), 2f);
    }
    void F_延时销毁()
    {
        Destroy(this.gameObject);
    }
}
