/*
 * Once at Start, sets the attached 2D rigidbody's velocity to pow; a zero pow leaves the body at
 * rest.
 */
using UnityEngine;

/// <summary>
/// 初速を与えて発射するテスト用スクリプト
/// </summary>
public class testshoot : MonoBehaviour
{
    /// 初速
    public Vector2 pow = Vector2.zero;

    void Start()
    {
        rigidbody2D.velocity = pow;
    }
}
