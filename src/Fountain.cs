/*
 * While a pointer is held on this object, it sprays particles and launches an object from target
 * every maxTime seconds. Each object gets an upward force scaled by the touch pressure at the last
 * pointer position. Pointer down starts the particles, sound and a haptic; pointer up stops them;
 * drag keeps the pressure point current.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using GallaTec;

public class Fountain : MonoBehaviour,IPointerDownHandler,IPointerUpHandler,IDragHandler
{
    public int num = 1;
    public Transform target;
    public ParticleSystem particle;
    public float maxTime = 0.05f;
    public float time;
    public float force = 50;
    public float randomForce = 50;
    public float forceScale = 10;
    private float particleSpeed;
    private float particleNum;
    public string objPath;
    private bool isPlay;
    public AudioStatusBase audioC;
    private Vector2 point;
    public Text testTex;
    /// <summary>
    /// Captures the base particle speed and emission rate, which are scaled later by pressure.
    /// </summary>
    void Start()
    {
        particleSpeed = particle.main.startSpeed.constantMax;
        particleNum = particle.emission.rateOverTime.constantMax;
    }

    void Update()
    {
        if (isPlay)
        {
            time -= Time.deltaTime;
            if (time < 0)
            {
                // Adding maxTime instead of resetting to it keeps the launch cadence steady when a
                // frame overshoots.
                time += maxTime;
                float pressure = Utils.GetTouchPressure(point, 5f);
                var main = particle.main;
                // Pressure 5 gives 1.5 times the base speed; the rate grows twice as fast,
                // reaching double at pressure 5.
                main.startSpeed = particleSpeed + (particleSpeed * pressure/10);
                var emission = particle.emission;
                emission.rateOverTime = particleNum + (particleNum * pressure / 10) * 2;
                if (testTex != null)
                {
                    testTex.text = pressure.ToString();
                }
                var p = GameObjManager.Instance.GetGameObj(objPath, target);
                p.transform.position = target.position;
                Rigidbody p1 = p.GetComponent<Rigidbody>();
                p1.velocity = Vector3.zero;
                float f = 0;
                // With force 50 and forceScale 10, pressure 0.5 gives 25 and pressure 3 gives 50 +
                // 2 × 10 = 70.
                if(pressure < 1)
                {
                    f = force * pressure;
                }
                else
                {
                    f = force + (pressure - 1)*forceScale;
                }
                // Each horizontal component is random in the range -randomForce to +randomForce.
                p1.AddForce(new Vector3(randomForce * Random.value*2 - randomForce
                    ,f, randomForce * Random.value*2 - randomForce));
                p.GetComponent<AutoRecycle>().Init();
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        // Zero time makes the first launch happen on the next Update.
        time = 0;
        point = eventData.position;
        isPlay = true;
        particle.Play();
        audioC.play();
        VibrateManager.Instance.Vibrate(MoreMountains.NiceVibrations.HapticTypes.Selection);
    }
    public void OnPointerUp(PointerEventData eventData)
    {
        particle.Stop();
        audioC.stop();
        isPlay = false;
        VibrateManager.Instance.Vibrate(MoreMountains.NiceVibrations.HapticTypes.Selection);
    }

    public void OnDrag(PointerEventData eventData)
    {
        point = eventData.position;
    }
}
