using UnityEngine;

/// <summary>
/// Flee state: the horseman holds near the player's speed, running faster when the player is ahead
/// and slower when behind, until its lifetime ends.
/// </summary>
public class HorseWarriorFlee : FleeBase
{
	private HorseWarrior m_HorseWarrior; 
	
	private PlayerController m_PlayerController; 

	private Transform m_PlayerTransform; 

	public string 			m_MountedManRidingAnimation;

	[HideInInspector]
	public Vector3 	m_NextWPLeft, m_NextWPRight,
		m_PrevWPLeft, m_PrevWPRight;
	
	private float 	m_MyRatio, // We keep the values of the ratios of the distances of the next and previous waypoint to player.
		m_PlayerRatio;// We use this to decide if the guy will escaping while player is running.

	[HideInInspector]
	public float	m_RatioDifference; // If the value is greater than 0, it is running in front of the player, 
		// if it is in the opposite direction, the player is running in front.
	
	private float m_RatioThreshold = 100; // It is a value that adjusts the limit of the effect of the proportional difference between the two value.	
		
	private PlayerAspect m_PlayerAspect;
	
	private PlayerAspect m_PrevPlayerAspect;

	public float m_MaxSpeedDifferenceValue, m_MinSpeedDifferenceValue;
	
	private float m_MaxMovingSpeed, m_MinMovingSpeed;

	[HideInInspector]
	public float m_TargetSpeed, m_TargetSpeedRatio; // The speed to be reached. The ratio between max and min is required in some cases.
	
	private float m_ChangeSpeedElapsedTime;
	
	private float m_ChangeSpeedElapsedTimeFactor = 0.5f;	

	public override void Start (){		 
		base.Start ();	
		
		m_HorseWarrior = (HorseWarrior)m_EnemyBase;	
		
		m_PlayerController = GlobalVariables.m_PlayerController;
		
		m_PlayerTransform = GlobalVariables.m_PlayerTransform;		

		// Speed limits are fixed from the player's speed at Start; later changes to the player's
		// speed are not tracked.
		m_MaxMovingSpeed = m_PlayerController.m_PlayerSpeed + m_MaxSpeedDifferenceValue;

		m_MinMovingSpeed = m_PlayerController.m_PlayerSpeed - m_MinSpeedDifferenceValue;
	}
	
	public override void Enter (){
		
		base.Enter ();

		m_HorseWarrior.m_MountedManAnimation.CrossFade(m_MountedManRidingAnimation);			
	}
	
	public override void Execute (){
		
		// We count the time which is required for returning.
		m_HorseWarrior.m_ElapsedLifeTime += Time.deltaTime;	
		
		ChangeSpeed();	

		m_MoveBase.Execute ();	
	}
	
	// It checks where is the player intersecting with waypoints differentially.
	private PlayerAspect CheckPlayerSide (){	
		
		// If the parent of the back waypoint is not set. This situation happens when it is the first road that added in this scene.
		// We assume that the player is near to the enemy.
		if(m_HorseWarrior.m_PreviousWpTransform == null){
			// With no previous waypoint the enemy is treated as level with the player, so speed
			// comes from the ratio branch.
			return PlayerAspect.Near;
		}

		// If the bases of the back waypoint of the player and the back waypoint of the enemy are the same ie it is on the same road,
		if(m_HorseWarrior.m_PreviousWpTransform.parent == m_PlayerController.m_PreviousWP.parent){	
			// If the order of the back waypoint of the enemy is greater than the order of the back waypoint of the player.
			// The player is in front, otherwise the player is rear.
			if(m_HorseWarrior.m_PreviousWp.m_SortingNumber > m_PlayerController.m_PreviousWPScript.m_SortingNumber){				
				return PlayerAspect.Behind;						
			}
			// If the back points are the same, it may be either on the same side or on the opposite side.
			else if(m_HorseWarrior.m_PreviousWp.m_SortingNumber == m_PlayerController.m_PreviousWPScript.m_SortingNumber){			
				return CheckWPDistanceRatio();				
			}
			return PlayerAspect.Front;					
		}
		// Otherwise, that is, the player is on a different road
		else{
			// If the previous road of the player road is the previous road of the enemy,
			// the player must be in front.
			if(m_PlayerController.m_PreviousWP.parent.GetComponent<Tile>().m_PreviousTileTransform == m_HorseWarrior.m_PreviousWpTransform.parent){
				return PlayerAspect.Front;					       
			}
			// Otherwise, the player is behind.
			else{
				return PlayerAspect.Behind;	
			}
		}				
	}
	
	/// <summary>
	/// Always returns Near; its real output is m_RatioDifference, which ChangeSpeed reads.
	/// </summary>
	private PlayerAspect CheckWPDistanceRatio(){

		// We have to decide if the player is at the front of the enemy or if it is opposite of each other.
		// To do this, we set two points between the points to the left and right of the road. We call these points pay boundaries.
		// Then we calculate the ratio of the total distances of the pay limits and the distances to the player.
		// If this ratio is greater for the enemy, the player is in front of the enemy, if smaller, the player is following the enemy

		// If the next waypoint of the enemy is not set and if the back waypoint is not set, we do not need the ratio.
		if(m_HorseWarrior.m_NextWPTransform == null || m_HorseWarrior.m_PreviousWpTransform == null){
			// A zero difference gives an InverseLerp ratio of 0.5, the midpoint of min and max
			// speed.
			m_RatioDifference = 0;
		}
		else{
			
			// Left and right road edges sit half the road width either side of the waypoint along
			// its right axis.
			m_NextWPLeft = -m_HorseWarrior.m_NextWPTransform.right * m_HorseWarrior.m_NextWP.m_RoadWith * 0.5f;
			m_NextWPLeft += m_HorseWarrior.m_NextWPTransform.position;
			
			m_NextWPRight = m_HorseWarrior.m_NextWPTransform.right * m_HorseWarrior.m_NextWP.m_RoadWith * 0.5f;
			m_NextWPRight += m_HorseWarrior.m_NextWPTransform.position;			
			
			m_PrevWPLeft = -m_HorseWarrior.m_PreviousWpTransform.right * m_HorseWarrior.m_PreviousWp.m_RoadWith * 0.5f;
			m_PrevWPLeft += m_HorseWarrior.m_PreviousWpTransform.position;
			
			m_PrevWPRight = m_HorseWarrior.m_PreviousWpTransform.right * m_HorseWarrior.m_PreviousWp.m_RoadWith * 0.5f;
			m_PrevWPRight += m_HorseWarrior.m_PreviousWpTransform.position;
			
			// ratio = Total distance from pay limits / Total distance to pay limits
			// Quote of the positions of the potting boundaries and my total distance to these boundaries.
			m_MyRatio = ((m_NextWPLeft - MY_TRANSFORM.position).sqrMagnitude + (m_NextWPRight - MY_TRANSFORM.position).sqrMagnitude)/
				((m_PrevWPLeft - MY_TRANSFORM.position).sqrMagnitude + (m_PrevWPRight - MY_TRANSFORM.position).sqrMagnitude);
			
			// Ratio of the positions of the two limits to the player and the total distance to the boundaries.
			m_PlayerRatio = ((m_NextWPLeft - m_PlayerTransform.position).sqrMagnitude + (m_NextWPRight - m_PlayerTransform.position).sqrMagnitude)/
				((m_PrevWPLeft - m_PlayerTransform.position).sqrMagnitude + (m_PrevWPRight - m_PlayerTransform.position).sqrMagnitude);
			
			m_RatioDifference = m_MyRatio - m_PlayerRatio;
		}	
		
		return PlayerAspect.Near;		
	}
	
	/// <summary>
	/// The funnel changes the speed of the enemy to escape from Runner. 
	/// If the player is running behind, the speed of the enemy must increase below the maximum speed, and if above, down to the minimum speed. 
	/// If there are more difference between these ratios, the speed should be closer to the maximum or minimum speed.
	/// If the horsemen positions against the player, we can calculate the value from the comparison of the proportions of the distance to the normalized values of the pay limits.
	/// </summary>
	private void ChangeSpeed(){		
		
		// We calculate the enemy stance against the player.
		m_PlayerAspect = CheckPlayerSide ();
		
		// If the port has been updated since the last state, we zeroing our positioning time. 
		// The reason for this is that we want to slowly adjust the speed individually when the player position is updated.
		if(m_PrevPlayerAspect != m_PlayerAspect){
			// Resetting the timer restarts the easing each time the side changes, so the speed
			// shift begins gently.
			m_ChangeSpeedElapsedTime = 0;
			m_PrevPlayerAspect = m_PlayerAspect;
		}		
		// With factor 0.5 the lerp reaches the target fully after 2 s of an unchanged aspect.
		m_ChangeSpeedElapsedTime += Time.deltaTime * m_ChangeSpeedElapsedTimeFactor;	
		

		if(m_PlayerAspect == PlayerAspect.Behind){
			// If the player is behind, the target speed will be minimum.
			m_TargetSpeed = m_MinMovingSpeed;
		}
		else if (m_PlayerAspect == PlayerAspect.Front){
			// If the player is in front, the target speed will be maximum.
			m_TargetSpeed = m_MaxMovingSpeed;					
		}
		else{
			// Otherwise, ie if the player is on the same side, the speed factor is calculated.
			// We find the ratio of the difference between two positions, which is between 0 and 1.
			// If there is a lot of difference between this ratio, we can approach the target speed to the maximum or minimum value.
			m_TargetSpeedRatio = Mathf.InverseLerp(-m_RatioThreshold, m_RatioThreshold , m_RatioDifference);		
			
			m_TargetSpeed = Mathf.Lerp(m_MinMovingSpeed, m_MaxMovingSpeed, m_TargetSpeedRatio);		
		}
			
		m_HorseWarrior.m_MoveSpeed = Mathf.Lerp(m_HorseWarrior.m_MoveSpeed, m_TargetSpeed, m_ChangeSpeedElapsedTime);
	}
	
	public override GlobalVariables.AIStates CheckNextStateConditions(){
		
		// To go back after the road limit time is up.
		if(m_HorseWarrior.m_ElapsedLifeTime >= m_HorseWarrior.m_LifeTime){
			// Reset here so the next lifetime count starts from zero.
			m_HorseWarrior.m_ElapsedLifeTime = 0;
			return GlobalVariables.AIStates.PlayerPassed;
		}
		return GlobalVariables.AIStates.None;					
	}
}
