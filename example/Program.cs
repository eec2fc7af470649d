/*
 * Parses the arguments as a script name, the fighter's x, y and z, and a run time in seconds,
 * builds the scene, runs it, then prints each recorded shot's time and velocity and counts the
 * shots still in the scene.
 */
using UnityEngine;

var f = Array.ConvertAll(args[1..], float.Parse);
load(args[0], new(f[0], f[1], f[2]));
play(f[3]);
foreach (var s in shots) Console.WriteLine($"{s.time:F2} s: {s.velocity.x:F1} {s.velocity.y:F1} {s.velocity.z:F1}");
Console.WriteLine($"{shots.Count(s => Engine.objects.Contains(s.shot))} shots still in the scene");

public partial class Program {
    public static List<(float time, Vector3 velocity, GameObject shot)> shots = new();

    public static void load(string script, Vector3 fighter) {
        Engine.reset();
        shots.Clear();
        new GameObject("Fighter").transform.position = fighter;
        var tank = new GameObject("MiniTank");
        tank.transform.rotation = Quaternion.Euler(new(270, 0, 0));
        tank.AddComponent<Collider>();
        var bullet = new GameObject("Bullet");
        // Taking the template bullet out of the scene keeps play from recording it as a shot.
        Engine.objects.Remove(bullet);
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        // Any name other than MiniTankAI selects BurstMiniTankAI; dynamic lets both take the same
        // field assignments.
        dynamic ai = script == "MiniTankAI" ? tank.AddComponent<MiniTankAI>() : tank.AddComponent<BurstMiniTankAI>();
        ai.bullet = bullet.transform;
        ai.bulletPosition = tank.transform;
    }

    public static void play(float seconds) {
        // There are 60 frames per simulated second, so 6.6 seconds runs about 396 frames.
        for (int i = 0; i < seconds * 60; i++) {
            Engine.frame(1 / 60f);
            foreach (var o in Engine.objects)
                if (o.transform.rigidbody != null && !shots.Exists(s => s.shot == o)) shots.Add((Time.time, o.transform.rigidbody.velocity, o));
        }
    }
}
