// Does Unity's part for one level: builds the scene in code, sets the fields as the inspector would and
// runs the frames, delivering the one contact that matters: a sound sphere reaching the guard.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.AI;

new GameObject("GameManager").AddComponent<GameManagerComponent>();

// the guard patrols three points; its objects stay inactive until set up
Transform[] lPatrolPoints = { Point(0f, 0f), Point(10f, 0f), Point(10f, 10f) };
GameObject lGuard = new GameObject("Guard");
lGuard.SetActive(false);
NavMeshAgent lAgent = lGuard.AddComponent<NavMeshAgent>();
lGuard.AddComponent<Animator>();
lGuard.AddComponent<Collider>();
lGuard.AddComponent<AIStateMachine>();
PatrolBehaviour lPatrol = lGuard.AddComponent<PatrolBehaviour>();
lPatrol.mTargets = lPatrolPoints;
SeekAndDestroyBehaviour lSeek = lGuard.AddComponent<SeekAndDestroyBehaviour>();
lGuard.SetActive(true);

// each sound sphere swells, then goes back to the pool
GameObject lSphere = new GameObject("SoundSphere");
lSphere.SetActive(false);
lSphere.AddComponent<SphereInfo>().bothering = true;
lSphere.AddComponent<Collider>();
Growing lGrowing = lSphere.AddComponent<Growing>();
lGrowing.speed = 8f;
lGrowing.maxScale = 6f;
GameObject lPoolObject = new GameObject("SpherePool");
lPoolObject.SetActive(false);
ObjectPool lPool = lPoolObject.AddComponent<ObjectPool>();
lPool.objectToPool = lSphere;
lPool.amountToPool = 3;
lPoolObject.SetActive(true);

// a shouter a few units off the route
GameObject lShouter = new GameObject("Shouter");
lShouter.SetActive(false);
lShouter.transform.position = new Vector3(5f, 0f, 4f);
lShouter.AddComponent<AudioSource>();
lShouter.AddComponent<SoundGenerator>().mSpherePool = lPool;
lShouter.AddComponent<ShoutSpawner>();
lShouter.SetActive(true);

HashSet<GameObject> lSounding = new HashSet<GameObject>();
HashSet<GameObject> lHeard = new HashSet<GameObject>();
string lDriver = "idle";
for (int i = 0; i < 600; ++i)
{
    Engine.Step(0.05f);
    foreach (GameObject lSound in lPool.pooledObjects)
    {
        if (!lSound.activeInHierarchy)
        {
            lSounding.Remove(lSound);
            lHeard.Remove(lSound);
            continue;
        }
        if (lSounding.Add(lSound))
        {
            Console.WriteLine($"{Time.time:0.00}s shout at {lSound.transform.position}");
        }
        // the radius is half the x scale
        float lRadius = lSound.transform.localScale.x * 0.5f;
        if (Vector3.Distance(lSound.transform.position, lGuard.transform.position) <= lRadius && lHeard.Add(lSound))
        {
            lGuard.SendMessage("OnTriggerEnter", lSound.GetComponent<Collider>());
        }
    }
    string lNow = lPatrol.enabled ? "patrolling" : lSeek.enabled ? "seeking" : "idle";
    if (lNow != lDriver)
    {
        lDriver = lNow;
        Console.WriteLine($"{Time.time:0.00}s guard {lNow} at {lGuard.transform.position}, heading for {lAgent.destination}");
    }
}

static Transform Point(float aX, float aZ)
{
    Transform lPoint = new GameObject("PatrolPoint").transform;
    lPoint.position = new Vector3(aX, 0f, aZ);
    return lPoint;
}
