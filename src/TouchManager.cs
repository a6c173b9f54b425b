/*
 * Turns the first touch of each frame into moves of a child collider: it is shown at touch start,
 * follows the finger in world space and is hidden on release or while touch is disabled. A timed
 * enlarge mode scales the collider up and pins it at the world origin. The GameTimer event counts
 * that mode down one step per tick and ends it at zero.
 */
using UnityEngine;

/// <summary>
/// 触控管理器
/// </summary>
public class TouchManager : MonoBehaviour {

	//触控管理器单例
	public static TouchManager Instance;
	//是否启用触控
	public bool isTouch = true;
	//触控碰撞体
	[HideInInspector]
	public Transform colliderTrasns;
	//触控碰撞体缩放
	public Vector2 colliderScale;
	//触控碰撞体位置动画
	TweenPosition twnPos;
	//是否激活放大投网范围
	bool isEnlargeTouchRound = false;
	//放大投网范围持续时间
	[HideInInspector]
	public int EnlargeTouchRoundTime = 0;

	/// <summary>
	/// Sets the static instance and subscribes to the GameTimer event; the child named "Collider"
	/// must exist.
	/// </summary>
	void Awake () {
		Instance = this;
		Init ();
	}

	/// <summary>
	/// 初始化
	/// </summary>
	void Init()
	{
		twnPos = transform.GetComponent<TweenPosition> ();
		colliderTrasns = transform.Find ("Collider");
		EventDispatcher.Instance.AddListenerTrigger ("GameTimer", GameTimer);
	}

	// Update is called once per frame
	void Update () {
		PhoneUpdate ();
	}

	/// <summary>
	/// 是否激活加大投网范围
	/// </summary>
	/// <value><c>true</c> if this instance is enlarge touch round; otherwise, <c>false</c>.</value>
	public bool IsEnlargeTouchRound
	{
		get{ return isEnlargeTouchRound; }
		// Turning the mode on restarts the tween, adds 30 ticks to EnlargeTouchRoundTime and
		// spawns a shoal of fish. Turning it off stops the tween and recentres it. The collider is
		// resized in both cases.
		set { 
			isEnlargeTouchRound = value; 
			Singletons<ViewManager>.Instance.GetView<MainView> ().OnShowPropGuide (isEnlargeTouchRound);
			//加大范围
			if (isEnlargeTouchRound) {
				//显示动画
				Singletons<ViewManager>.Instance.GetView<MainView> ().OnShowPropTwns ();
				//激活TweenPosition
				twnPos.ResetToBeginning (false);
				twnPos.PlayForward ();
				//持续时间延长
				EnlargeTouchRoundTime += 30;
			//创建鱼群
			FishPointManager.instance.OnCreateShoalOfFish ();
			} 
			//关闭
			else {
				//禁用动画
				twnPos.enabled = false;
				twnPos.transform.localPosition = Vector3.zero;
			}
		SetColliderSize ();
		}
	}

	/// <summary>
	/// 游戏计时器
	/// </summary>
	/// <param name="value">Value.</param>
	void GameTimer(object value)
	{
		//激活放大投网范围
		if (EnlargeTouchRoundTime > 0) {
			// Example: after one activation, 30 ticks pass before the mode switches off on the
			// following tick.
			EnlargeTouchRoundTime--;
			Singletons<ViewManager>.Instance.GetView<MainView> ().OnShowPropGuide (true);
		} 
		//关闭放大投网范围
		else {
			if (IsEnlargeTouchRound) {
				IsEnlargeTouchRound = false;
			}
		}
	}

	/// <summary>
	/// 设置碰撞体大小
	/// </summary>
	public void SetColliderSize () {
		if (IsEnlargeTouchRound) {
			// When enlarged, the collider uses colliderScale times the camera size value;
			// otherwise it uses a uniform scale of that value.
			colliderTrasns.localScale = colliderScale * CameraShake.CameraSizeValue;
		} else {
			colliderTrasns.localScale = Vector2.one * CameraShake.CameraSizeValue;
		}
	}

	/// <summary>
	/// Windows the update.
	/// </summary>
	void WindowUpdate()
	{
		// Mouse button 0 is mapped to the same start, move and end handlers as touch.
		if( Input.GetMouseButtonDown(0))
		{
			OnTouchStart (Input.mousePosition);	
		}
		else if( Input.GetMouseButton(0))
		{
			OnTouchMove (Input.mousePosition);	
		}
		else if( Input.GetMouseButtonUp(0))
		{
			OnTouchEnd (Input.mousePosition);	
		}
	}

	/// <summary>
	/// Phones the update.
	/// </summary>
	void PhoneUpdate()
	{
		if( Input.touchCount > 0 )
		{
			// Only the first touch is read, and a cancelled touch ends like a release.
			if( Input.GetTouch(0).phase == TouchPhase.Began )
			{
				OnTouchStart (Input.GetTouch (0).position);
			}
			else if( Input.GetTouch(0).phase == TouchPhase.Moved )
			{
				OnTouchMove (Input.GetTouch (0).position);
			}
			else if( Input.GetTouch(0).phase == TouchPhase.Ended ||Input.GetTouch(0).phase == TouchPhase.Canceled )
			{
				OnTouchEnd (Input.GetTouch (0).position);
			}
		}
	}

	/// <summary>
	/// 触摸开始
	/// </summary>
	/// <param name="touchPos">Touch position.</param>
	void OnTouchStart(Vector3 touchPos)
	{
		//记录玩家参与庆祝游戏时间，不打开限制插页式广告time=-1
		GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
		//玩家操作后10秒内不刷新鱼群
		GameManager.instance.IdleRefreshShoalOfFishTimeCD = GameConfigs.IdleRefreshShoalOfFishTimeCD;
		// The idle timers above are reset even while touch is disabled, and the collider is kept
		// hidden.
		if (isTouch == false) {
			colliderTrasns.gameObject.SetActive (false);
			return;
		}
		colliderTrasns.gameObject.SetActive (true);
		// The screen position is converted through the shaking camera and sent to listeners
		// without its z value.
		Vector3 worldPos = CameraShake.instance.camera.ScreenToWorldPoint (touchPos);
		Vector2 touchPosition = new Vector2 (worldPos.x, worldPos.y);
		EventDispatcher.Instance.InvokeTrigger ("OnTouchStart", touchPosition);
	}

	/// <summary>
	/// 触摸移动
	/// </summary>
	/// <param name="touchPos">Touch position.</param>
	void OnTouchMove(Vector3 touchPos)
	{
		//记录玩家参与庆祝游戏时间，不打开限制插页式广告time=-1
		GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
		//玩家操作后10秒内不刷新鱼群
		GameManager.instance.IdleRefreshShoalOfFishTimeCD = GameConfigs.IdleRefreshShoalOfFishTimeCD;
		if (isTouch == false) {
			colliderTrasns.gameObject.SetActive (false);
			return;
		}
		Vector3 worldPos = CameraShake.instance.camera.ScreenToWorldPoint (touchPos);
		//开启放大投网范围
		if (IsEnlargeTouchRound) {
			// When enlarged, the collider stays at the world origin instead of following the
			// finger.
			colliderTrasns.transform.position = Vector3.zero;
		} 
		//未开启放大投网范围
		else {
			colliderTrasns.transform.position = new Vector3 (worldPos.x, worldPos.y, 0);
		}
	}

	/// <summary>
	/// 触摸结束
	/// </summary>
	/// <param name="touchPos">Touch position.</param>
	void OnTouchEnd(Vector3 touchPos)
	{
		//记录玩家参与庆祝游戏时间，不打开限制插页式广告time=-1
		GameManager.instance.NoOptInterstitialTime = GameConfigs.NoOptInterstitialTime;
		//玩家操作后10秒内不刷新鱼群
		GameManager.instance.IdleRefreshShoalOfFishTimeCD = GameConfigs.IdleRefreshShoalOfFishTimeCD;
		if (isTouch == false) {
			colliderTrasns.gameObject.SetActive (false);
			return;
		}
		// Hiding the collider on release stops it from touching anything until the next touch
		// start.
		colliderTrasns.gameObject.SetActive (false);
	}
}
