/*
 * Keeps this object turned toward the object named Fighter on its yaw only, and fires bullets two
 * at a time. Update schedules BulletFire two seconds ahead once the pause time has passed.
 * BulletFire's nextFire check then allows at most one shot every two seconds.
 */
using UnityEngine;

public class BurstMiniTankAI : MonoBehaviour {
    public Transform bullet;
    public Transform bulletPosition;
    public AudioClip enemyAudio;
    private float nextFire  = 0;
    private float fireRate  = 2;
    private float bulletSpeed  = 0.1f;
    private int stopMiniTankFireing = 0;
    private int countBullets = 0;
    private bool isMachineFire = false;

    public void Update() {
        Vector3 target = GameObject.Find("Fighter").transform.position;
        Vector3 euler = Quaternion.Slerp(this.transform.rotation, Quaternion.LookRotation(this.transform.position - target), 2 * Time.deltaTime).eulerAngles;
        // The slerp can change every axis, so pitch is pinned at 270 and roll at 0, and only the
        // yaw of the turn is kept.
        euler.x = 270;
        euler.z = 0;
        this.transform.rotation = Quaternion.Euler(euler);
       
        if (Time.time > stopMiniTankFireing) {
            Invoke("BulletFire", 2);
        }           
    }
    public void BulletFire() {
        if(Time.time > nextFire){
            isMachineFire = true;
            Transform shot = Instantiate(bullet, bulletPosition.position, bulletPosition.rotation) as Transform;
            shot.rigidbody.velocity = transform.TransformDirection(new Vector3(0, bulletSpeed + 100, 0));
            Physics.IgnoreCollision(shot.collider, collider);
            Destroy(shot.gameObject, 2.5f);
            nextFire = Time.time + fireRate;
            countBullets++;
            if (countBullets > 1) {
                countBullets = 0;
                // Truncating to int ends the pause at a whole second. For example, a pair finished
                // at 10.6 gives 11, so nothing is scheduled until Time.time passes 11.
                stopMiniTankFireing = (int)(1 + Time.time);
                isMachineFire = false;
            }
        }
    }
}
