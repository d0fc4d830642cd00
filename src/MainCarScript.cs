/*
 * Controls the player car: tilt steering within side borders while a game runs, scripted moves
 * driven by coroutines, crash handling against enemies, and several visual effects. GameStarted
 * and GameOver turn the steering on and off, and Update returns early while the global pause flag
 * is set. Collisions report to GameManager, which Awake finds by name along with the main camera's
 * CameraShake. Each scripted move method stops every running coroutine before starting its own, so
 * at most one move runs at a time.
 */
using UnityEngine;
using System.Collections;

public class MainCarScript : MonoBehaviour {
	
	public float maxMoveSpeed;
	public Vector2 leftAndRightBorders;
	Vector2 fingerDownOffSet; // Positions of our finger when we first start touching the screen
	Vector2 characterNewPosition; // New position of the character
	
	Transform trans;

    public ParticleSystem skidVFX;
    public ParticleSystem hitVFX;
    public ParticleSystem speedUpVFX;
    public ParticleSystem speedUpMud;
    Ray ray;
    RaycastHit rayCastHit;
    float angle;
    Vector3 startPos,currentPos;
    float distance;
    float lastFrameDistance;

    GameManager m_gameManager;
    CameraShake m_camshake;
    
    
    bool gameStarted,gameOver;
    void Awake()
	{		
		trans= transform;
        m_gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        m_camshake = Camera.main.GetComponent<CameraShake>();
    }
	void Update()
	{
        if (GameGlobalVar.b_PauseGame)
            return;
        
        if (gameStarted)
        {
            // Mathf.Lerp clamps its factor to 1, so a factor of 3 sets y straight to -3 every
            // frame.
            transform.position = new Vector3(trans.position.x, Mathf.Lerp(trans.position.y, -3, 3f), trans.position.z);
                // Tilt steering: with acceleration.x at 0.5, maxMoveSpeed at 10 and a 0.016 s
                // frame, the car moves 0.08 units sideways.
                transform.Translate(Input.acceleration.x * maxMoveSpeed * Time.smoothDeltaTime, 0, 0);

            // leftAndRightBorders.x is the left limit and .y is the right one.
            trans.position = new Vector3(Mathf.Clamp(trans.position.x, leftAndRightBorders.x, leftAndRightBorders.y), trans.position.y, trans.position.z);
        }
	}

    public void PlaySpeedUpVFX()
    {
        speedUpVFX.Play();
    }

    public void PlayBumpingVFX()
    {
        transform.GetChild(0).GetComponent<Animation>().Play("CarVibration");
    }

  
	public void PlayCarSpinOut()
	{
		GetComponent<Animation>().Play("CarSpinOut");
        hitVFX.transform.position = transform.position;
        skidVFX.Play();
		hitVFX.Play();
	}

    public void StopBumpingVFX()
    {
        transform.GetChild(0).GetComponent<Animation>().Stop();
        transform.GetChild(0).localScale = Vector3.one;
    }

    public void GameStarted()
    {
        gameStarted = true;
    }

    public void GameOver()
    {
        gameStarted = false;
        gameOver = true;
    }           

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.transform.tag == "Enemy")//car cop
        {
            // This flag is set for any enemy contact, before the car type decides whether the hit
            // counts as a crash.
            m_gameManager.bHittedWithObstacle = true;
            if (GameGlobalVar.m_selectedCarType == CarType.suv)
            {
                Debug.Log("SUV");
                m_camshake.ShakeCamera();
                // An SUV destroys bikes and drives on; any other enemy still spins it out.
                if (other.transform.name.Contains("Bike"))
                {
                    Debug.Log("bike");
                    other.gameObject.GetComponent<BikeScript>().Crashed();   
                }
                else
                {
                    Debug.Log("other");
                    skidVFX.Play();
                    hitVFX.transform.position = other.contacts[0].point;
                    hitVFX.Play();
                    // Turning the collider off keeps a second contact from repeating the crash.
                    GetComponent<Collider2D>().enabled = false;
                    GetComponent<Animation>().Play("CarSpinOut");
                    m_gameManager.PlayerCarHit();
                    m_camshake.ShakeCamera();
                    
                }
            }
            else
            {
                StopAllCoroutines();
                skidVFX.Play();
                hitVFX.transform.position = other.contacts[0].point;
                hitVFX.Play();
                m_camshake.ShakeCamera();
                GetComponent<Collider2D>().enabled = false;
                GetComponent<Animation>().Play("CarSpinOut");
                m_gameManager.PlayerCarHit();
            }
        }          
    }

    public void MoveToYPos(float Ypos,int speed)
    {
        StopAllCoroutines();
        Vector3 pintroTargetPos = new Vector3(transform.position.x, Ypos, transform.position.z);
        StartCoroutine(Move(pintroTargetPos, speed));
    }

    public void MoveLeft()
    {
        StopAllCoroutines();
        StartCoroutine(MoveX(-0.05f));
    }

    public void MoveRight()
    {
        StopAllCoroutines();
        StartCoroutine(MoveX(0.05f));
    }

    public void MoveMiddle()
    {
        StopAllCoroutines();
        StartCoroutine(MoveX(0.027f));
    }

    IEnumerator Move(Vector3 pintroTargetPos, int speed)
    {
        while (transform.position != pintroTargetPos)
        {
            // MoveTowards lands exactly on the target, so the equality check ends the loop once
            // the car arrives.
            transform.position = Vector3.MoveTowards(transform.position, pintroTargetPos, speed * Time.deltaTime);
            yield return null;
        }
    }

    /// <summary>
    /// Steps x by a fixed amount per frame from its own running value, independent of frame time,
    /// and never ends by itself; only StopAllCoroutines halts it.
    /// </summary>
    IEnumerator MoveX(float rate)
    {
        float pos = trans.position.x;
        while (true)
        {
            pos += rate;
            transform.position = new Vector3(pos, transform.position.y, transform.position.z);
            yield return null;
        }
    }

    public void PlayMUDvfx(bool status)
    {
        speedUpMud.gameObject.SetActive(status);
        // Simulating one second with restart makes the mud effect appear already in full flow
        // instead of building up.
        speedUpMud.Simulate(1f, true, true);
        speedUpMud.Play();
    }
    
}
