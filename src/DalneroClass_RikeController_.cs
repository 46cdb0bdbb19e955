using UnityEngine;

/// <summary>
/// A moto on the track. The player's moto drives from the race HUD's speed, direction and brake
/// values once the race has started; the others stand still.
/// </summary>
public class DalneroClass_RikeController_ : MonoBehaviour
{
    public bool isPlayer;

    public DalneroClass_PlayerControl_ player;

    public float motoMaxSpeed = 140f;

    // Speed gained or lost per second on the way to the wanted speed.
    public float acceleration = 40f;

    // Degrees per second at full steering.
    public float turnSpeed = 90f;

    // A collision at least this hard throws the rider off.
    public float crashSpeed = 10f;

    public float reDriveTime = 2f;

    public float lapLength = 500f;

    [HideInInspector]
    public float speed;

    [HideInInspector]
    public bool isCrash;

    [HideInInspector]
    public bool isWrongDirection;

    [HideInInspector]
    public int hasPassedLaps;

    // Degrees from the track's direction, -180..180.
    [HideInInspector]
    public float heading;

    // Distance along the track since the start line.
    public float distance;

    void Start()
    {
        if (isPlayer)
        {
            player.dalneroFunc_setTexture(DalneroClass_WholeData.CurColourIndex);
        }
    }

    void FixedUpdate()
    {
        if (!isPlayer || isCrash || !DalneroClass_GameManager.instance.startRace)
        {
            return;
        }

        float ratio = DalneroClass_PlayMenu.dalneroVib_RatioSpeed;
        float wantedSpeed = (DalneroClass_PlayMenu.isHasBrake || ratio < 0) ? 0 : ratio * motoMaxSpeed;
        speed = Mathf.MoveTowards(speed, wantedSpeed, acceleration * Time.deltaTime);

        heading = Mathf.Repeat(heading + DalneroClass_PlayMenu.dalneroVib_direRatio * turnSpeed * Time.deltaTime + 180, 360) - 180;
        isWrongDirection = Mathf.Abs(heading) > 90;

        distance += (isWrongDirection ? -speed : speed) * Time.deltaTime;
        if (distance >= (hasPassedLaps + 1) * lapLength)
        {
            hasPassedLaps++;
        }
    }

    void OnCollisionEnter(Collision collision)
    {
        if (!isPlayer || isCrash || collision.relativeVelocity.magnitude < crashSpeed)
        {
            return;
        }

        isCrash = true;
        speed = 0;
        player.dalneroFunc_CrashStrike(collision.relativeVelocity);
        DalneroClass_PlayMenu.instance.setToBlackScreen();
        Invoke("reDrive", reDriveTime);
    }

    void reDrive()
    {
        player.dalneroFunc_ReDrive();
        DalneroClass_PlayMenu.instance.setToNormalScreen();
        isCrash = false;
    }
}
