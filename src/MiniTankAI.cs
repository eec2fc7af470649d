/*
 * Aims like the burst version but fires faster. Update calls BulletFire with no delay once the
 * pause time has passed. nextFire spaces shots 0.2 seconds apart, so a burst of 15 shots takes
 * about three seconds.
 */
using UnityEngine;

public class MiniTankAI : MonoBehaviour {
    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    private float nextFire  = 0;
    private float fireRate  = 0.2f;
    private float bulletSpeed  = 90;
    private int stopMiniTankFireing = 0;
    private int countBullets = 0;
    private bool isMachineFire = false;

    public void Update() {
        Vector3 target = GameObject.Find("Fighter").transform.position;
        Vector3 euler = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(this.transform.position - target), 2 * Time.deltaTime).eulerAngles;
        euler.x = 270;
        euler.z = 0;
        this.transform.rotation = Quaternion.Euler(euler);
       
        if (Time.time > stopMiniTankFireing) {
            Invoke("BulletFire", 0);
        }           
    }
    public void BulletFire() {
        if(Time.time > nextFire){
            isMachineFire = true;
            Transform shot = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
            // Each bullet gets a velocity of 190 along this object's local y axis and 100 along
            // its local z axis.
            shot.rigidbody.velocity = transform.TransformDirection(new Vector3(0, bulletSpeed + 100, 100));
            Physics.IgnoreCollision(shot.collider, collider);
            Destroy(shot.gameObject, 2.5f);
            nextFire = Time.time + fireRate;
            countBullets++;
            // The counter passes 14 on the fifteenth shot. Firing then pauses until Time.time
            // passes the truncated 1 + Time.time, so a burst ending at 7.3 resumes after 8.
            if (countBullets > 14) {
                countBullets = 0;
                stopMiniTankFireing = (int)(1 + Time.time);
                isMachineFire = false;
            }
        }
    }
}
