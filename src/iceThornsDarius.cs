using UnityEngine;

public class iceThornsDarius : MonoBehaviour
{
    public GameObject Guney;

    public GameObject thorn; //- Префаб льда, которой спавнится
    public float speed; //- Скорость льда
    public float thornSpawnCycle; //- Задержка между спавнами льда

    private float timer;

    public AudioClip thornSpawn;

    private void Start()
    {
        // The timer starts full, so the first thorn spawns on the first frame.
        timer = thornSpawnCycle;
    }

    private void Update()
    {
        timer += Time.deltaTime; //Каждый фрейм прибавляем прошедшее время к timer
        if (timer >= thornSpawnCycle) //Задержка
        {
            GameObject thornIns = Instantiate(thorn, transform.position, thorn.transform.rotation, Guney.GetComponent<GuneyStats>().nextRoomObjects.GetComponent<ObjectDestroyed>().destrEffect.transform.parent);
            thornIns.GetComponent<Arrow>().Guney = Guney;
            Guney.GetComponent<GuneyController>().play(thornSpawn);
            timer = 0;
        }
    }

    private void FixedUpdate()
    {
        // The spawner moves along its own right axis and drops thorns wherever it is each cycle.
        transform.position += transform.right * speed * Time.fixedDeltaTime; //Движение льда
    }

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.tag == "Finish") //Если лед соприкасается с предметом тэга Finish
        {
            // Hitting a Finish object removes the spawner itself, which ends the spawning.
            Destroy(gameObject); //Уничтожение льда
        }
    }
}
