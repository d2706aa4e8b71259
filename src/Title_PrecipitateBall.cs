/*
 * Runs a one-shot launch for a 2D ball: after a random delay it freezes physics, tweens its
 * rotation to 180 degrees, drops at precipitatePower, then pushes along its facing for fireTime
 * seconds. Update counts the delay and later applies the force, and the precipitate coroutine
 * bridges the two by setting fireOn. precipitateEnd guards the sequence, and an optional effect
 * shows while the force is applied.
 */
using UnityEngine;
using System.Collections;

public class Title_PrecipitateBall : MonoBehaviour
{
	[SerializeField]
	private float precipitatePower = 6f;
	[SerializeField]
	private float precipitateTime = .4f;
	public float fireTime = 1.5f;
	public float firePower = 120f;
	
    [SerializeField]
    private float autoPrecipitateMinTime = 0.5f;

    [SerializeField]
    private float autoPrecipitateMaxTime = 1.5f;

	public GameObject effect;
	private GameObject effectObject;
	
	private bool precipitateEnd;
	
	private bool fireOn;
	private float onFreTime;
    private float autoTime;
    private float deltaTime;

    private void Awake()
    {
        // Each ball draws its own delay once, so instances start at different times.
        autoTime = Random.Range(autoPrecipitateMinTime, autoPrecipitateMaxTime);
    }
 
    private void Update()
    {
        // The body is kinematic during precipitate, so both timers pause until the drop starts.
        if (rigidbody2D.isKinematic == true) return;

        if (fireOn == false)
        {
            deltaTime += Time.deltaTime;
            if (deltaTime > autoTime)
            {
                // This is called every frame once the delay passes, but precipitateEnd lets only
                // the first call start the coroutine.
                this.onTouchDown(Vector2.zero);
            }
        }
        else
        {
            onFreTime += Time.deltaTime;
            if (onFreTime < fireTime)
            {
                this.addConstantForce();
            }
            else
            {
                fireOn = false;
                if (effectObject)
                {
                    Destroy(effectObject);
                }
            }
        }
    }

    // 現在の状態から、加速力と、方向を計算し、rigidbodyに与える力を算出する
    private void addConstantForce()
    {
        // Adding 90 degrees gives the direction of the ball's local up; at z = 0 the angle is 90
        // and the force is (0, firePower).
        float angle = gameObject.transform.localRotation.eulerAngles.z + 90f;
        Vector2 force = new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad) * firePower, Mathf.Sin(angle * Mathf.Deg2Rad) * firePower);
        rigidbody2D.AddForce(force);

    }

    private void OnEnable()
    {
    }
 
    private void OnDisable()
    {
    }

    private void onPlayerShoot(GameObject ball,Vector2 shoot)
    {
    }

    private void onTouchDown(Vector2 pos)
    {
        if (precipitateEnd) return;

        precipitateEnd = true;
        StartCoroutine(precipitate());
     }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (precipitateEnd) return;

        string objTag = col.gameObject.tag;
        if (objTag == "Green" ||
            objTag == "Ground" ||
            objTag == "Ice" ||
            objTag == "Sand" ||
            objTag == "Hole")
        {
            // Landing on one of these tags first marks the sequence done, so the delayed launch
            // never runs.
            precipitateEnd = true;
        }
    }

    private IEnumerator precipitate()
    {
		float angle;
		
		rigidbody2D.isKinematic = true;

		if (effect != null)
		{
	        Quaternion rotation = gameObject.transform.localRotation;
	        Vector3 resultVector = rotation.eulerAngles;
	        angle = resultVector.z;
			Vector3 effectRotation = new Vector3(0,0,angle);
			// Subtracting 90 degrees places the effect 0.3 units on the side opposite the push
			// direction.
			angle = angle - 90f;
			float effectDistance = 0.3f;
			Vector3 effectPosition = gameObject.transform.position + new Vector3(Mathf.Cos (angle * Mathf.Deg2Rad) * effectDistance, Mathf.Sin (angle * Mathf.Deg2Rad) * effectDistance, 0f);
			
			effectObject = Instantiate(effect, effectPosition, Quaternion.Euler(effectRotation)) as GameObject;
				effectObject.transform.parent = gameObject.transform;
		}

        TweenRotation tweenRot = gameObject.AddComponent<TweenRotation>();
        tweenRot.to = new Vector3(0f, 0f, 180f);
        tweenRot.duration = precipitateTime;

        yield return new WaitForSeconds(precipitateTime);

        rigidbody2D.isKinematic = false;
        rigidbody2D.angularVelocity = 0f;
        rigidbody2D.velocity = new Vector2(0, -precipitatePower);
		fireOn = true;
		if (effectObject )
		{
			// The effect's children are activated only now, so they show only while the force is
			// applied.
			foreach(Transform child in effectObject.transform)
			{
                child.gameObject.SetActive(true);
			}
		}
    }
}
