/*
 * An enemy that rises from below and lunges at the player through a small state machine.
 * Activation sets the idle state with a random delay. Waiting then plays dust, moves the worm
 * forward while it is below y -1, and finally aims it at the player. Attack keeps moving it
 * forward, steering toward the player until it comes within 7.5 units or hits. Touching the player
 * deals the weapon's special damage once.
 */
using UnityEngine;

public class Worm : Enemy
{
	public const int STATE_IDLE = 0;
	public const int STATE_WAITING = 1;
	public const int STATE_ATTACK = 2;
	public const int STATE_FREEMOVE = 3;
	public const float WAITING_TIME = 5f;	
	private float timeidle;
	private float timewaiting;
	private bool ishitplayer;
	private bool stopfollowplayer;	
	/// <summary>
	/// At -1 no case matches, so the worm stays still until EnemyActiveCB sets the idle state.
	/// </summary>
	private int state = -1;
	
    override public void Update()
    {        
		base.Update();
				
		if(isEnemyActive)
			UpdateForWorm();

    }

    private void PlayDust()
    {
		Vector3 pos = gameObject.transform.position;

		// The dust is drawn at height 1 regardless of the worm's own height.
		pos.y = 1;

		Explosion.Play( 26, pos );
    }

    public override void EnemyActiveCB()
    {
        state = STATE_IDLE;				
        int randomtime = GameCore.Instance.RandomRange( 00, 60 );						        
		// Converts a count of 60ths into seconds. For example, 30 gives a 0.5 s delay.
		timeidle = Time.time + randomtime * 1.0f / 60.0f;
    }

    public void UpdateForWorm()
    {
		switch(state)
		{
		case STATE_IDLE:
			if(Time.time > timeidle) {
				state = STATE_WAITING;				
			    timewaiting = Time.time + weapon.waitingtime;
				PlayDust();
			}
			break;
		case STATE_WAITING:
						
			// Moves along whatever direction the worm currently faces, until it rises to y -1.
			if( transform.position.y < -1 ) {				
				MoveForward();					
			}

			CorrectCollider();
				
		    if(Time.time > timewaiting) {
			    state = STATE_ATTACK;				
				this.transform.LookAt(GameInstance.mainPlayer.transform.position);
				
				ReSetCollider();				
		    }
			break;
		case STATE_ATTACK:	
			AttackPlayer();
			MoveForward();
			break;

		}       

    }

    /// <summary>
    /// Overridden with an empty body, so the worm moves only through MoveForward inside the state
    /// machine.
    /// </summary>
    public override void Move()
    {  

    }

    void AttackPlayer()
    {
		if(stopfollowplayer)
			return;
			
		if(ishitplayer)
			return;
		
		// Re-aims only while the worm is below the player, so once it passes above it keeps its
		// last heading.
		if(this.transform.position.y < GameInstance.mainPlayer.transform.position.y)
		{
			this.transform.LookAt(GameInstance.mainPlayer.transform.position);
		}
		
		if(!stopfollowplayer && Vector3.Distance(transform.position, GameInstance.mainPlayer.transform.position) < 7.5f)
		{
			// From this point the worm flies straight along its current heading.
			stopfollowplayer = true;
		}
    }
	
	void MoveForward()
	{
		transform.position += this.transform.forward * fSpeed * Time.deltaTime;
	}    

    void OnTriggerEnter(Collider other)
    {
		// Neither flag is reset anywhere in this class, so each worm damages the player at most
		// once, and after the hit AttackPlayer also stops steering.
		if(ishitplayer)
			return;
			
        if (other.gameObject.CompareTag("Player"))
        {
            GameInstance.playerscript.TakeDamage((int)weapon.specialDamage);
			ishitplayer = true;
        }
    }

}
