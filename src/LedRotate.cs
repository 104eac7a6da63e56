using UnityEngine;

public class LedRotate : MonoBehaviour
{
    float angleRotation;
    float angleZStart;
    public float speedAngle = 5;
    public float maxAngle = 7;

    // Start is called before the first frame update
    void Start()
    {
        angleZStart = this.transform.eulerAngles.z;
    }

    // Update is called once per frame
    void Update()
    {
        // Swings about the starting z angle by plus or minus maxAngle degrees. With speedAngle 5,
        // one full swing takes 2π/5, about 1.26 s.
        angleRotation = angleZStart + (Mathf.Sin(Time.time * speedAngle) * maxAngle);
        this.transform.rotation = Quaternion.Euler(0f, 0f, angleRotation);
    }
}
