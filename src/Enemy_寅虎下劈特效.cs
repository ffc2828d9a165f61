using UnityEngine;
/*    四层BOSS，寅虎，下劈特效
*/

public class Enemy_寅虎下劈特效 : MonoBehaviour
{

}
