/*
 * Drives a pursuing cop car that eases toward a target point each frame, while its public methods
 * only change that target or the easing rate. The player car is found by the name "MainCar" in
 * Awake, so it must exist at that point.
 */
using UnityEngine;

public class CopCarScript : MonoBehaviour {

	Transform playerTrans,myTrans;
    public float initialPos;
    public Vector3 toPos;
    public float moveSpeed;
    public bool gameStarted;
    float defaultSpeed;
	
    void Awake()
    {
        // Captures the Inspector speed so ResetCopSpeed can undo ReduceSpeed.
        defaultSpeed = moveSpeed;
        playerTrans=GameObject.Find("MainCar").transform;
        myTrans = transform;
    }
	void Start () {
        
	}

    void Update()
    {
        if (GameGlobalVar.b_PauseGame)
            return;
        // moveSpeed is a per-frame fraction of the remaining gap and is not scaled by time; with
        // ReduceSpeed's 0.008 the car covers 0.8% of the distance each frame.
        myTrans.position=Vector3.Lerp(transform.position, toPos, moveSpeed);
    }

    public void UpdateAdvantage(int advantage)
    {
                toPos = new Vector3(playerTrans.position.x, -7.6f, myTrans.position.z);
    }

    public void MoveBackLittleBit()
    {
        if (gameStarted)
        {
            SA_Singleton<SFXManager>.Instance.StopCOPSFX(); 
            toPos = new Vector3(myTrans.position.x,-18f, myTrans.position.z);
        }
    }

    public void Reset()
    {
        toPos = new Vector3(playerTrans.position.x, -18f, playerTrans.position.z);
        CancelInvoke("MoveBackLittleBit");
        myTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
    }

    public void MoveToPos(float targetPos)
    {
        toPos = new Vector3(myTrans.position.x, targetPos, myTrans.position.z);
    }

    public void ReduceSpeed()
    {
        moveSpeed = 0.008f;
    }

    public void ResetCopSpeed()
    {
        moveSpeed = defaultSpeed;
    }

    public void ResetXpos(float startXPos)
    {
        myTrans.position = new Vector3(startXPos, myTrans.position.y, myTrans.position.z);
    }
}
