/*
 * Spins the four wheel transforms every frame about their local x axis, turning the left wheels
 * one way and the right wheels the other.
 */
using UnityEngine;

/// <summary>
/// 控制车轮转动
/// </summary>
public class Car_Manager : MonoBehaviour
{

    public GameObject _car;
    public GameObject _L1;
    public GameObject _L2;
    public GameObject _R1;
    public GameObject _R2;
   
    private Transform P_L1;
    private Transform P_L2;
    private Transform P_R1;
    private Transform P_R2;

    void Start()
    {
        P_L1 = _L1.transform;
        P_L2 = _L2.transform;
        P_R1 = _R1.transform;
        P_R2 = _R2.transform;
    }

    void Update()
    {
        // rotation.x is a quaternion component between -1 and 1, so each step turns about 20
        // degrees per frame.
        P_L1.Rotate(P_L1.rotation.x - 20, 0, 0);
        P_L2.Rotate(P_L2.rotation.x - 20, 0, 0);
        P_R1.Rotate(P_R1.rotation.x + 20, 0, 0);
        P_R2.Rotate(P_R2.rotation.x + 20, 0, 0);
    }
}
