/*
 * Drives the player cat. Each frame it moves the cat up or down by a step scaled with
 * StaticValue.GameSpeed, wraps it between the top and bottom edges, and lets the speed decay
 * toward 1. Hits reach InProcess and OutProcess either directly through OnTriggerEnter2D or
 * forwarded by catcol. An In hit scores, speeds up the game, snaps the cat's height and starts a
 * short pause. An Out hit kills the cat, which then slides along x. StaticValue shares score,
 * combo, speed and the dead flag with DodgeBlock and SpawnerYoYo. The Chartboost handlers log ad
 * events to Log and mute sound while an ad video plays.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using UnityEngine.UI;

public class CatController : MonoBehaviour {
	public SoundMng SoundManager;
	public Text PointDraw;

    public GameObject RestartButton;

	/// <summary>
	/// Animator whose playback speed follows StaticValue.GameSpeed every frame and which receives
	/// the dead, attack and zuza triggers.
	/// </summary>
	Animator anm;

	//しんだときに後ろ向いて発射する
	float deadspeed;

	
	/// <summary>
	/// Seconds left in the pause after an In hit. While it is zero or above, the cat does not move
	/// and InProcess and OutProcess do nothing. It starts at 0, so the first frame only counts down
	/// and movement begins on the next.
	/// </summary>
	float csec;
	/// <summary>
	/// Direction of vertical travel, set through SetUp: true moves toward +y and false toward -y.
	/// </summary>
	public bool MovingUp = false;
	/// <summary>
	/// Base vertical step. At GameSpeed 1 it gives 0.15 * 100 / 2 = 7.5 units per second.
	/// </summary>
	public float MoveStep = 0.15f;
	
	public void SetUp(bool f)
	{
		MovingUp = f;		
	}
	
	/// <summary>
	/// Set only by OutProcess and never cleared in this class. A new controller created by the
	/// scene reload in Restart starts with it false.
	/// </summary>
	public bool dead;
	
	// Use this for initialization
	void Start () {
		// Combo is static and survives the scene reload done by Restart, so it is cleared here for
		// each new run.
		StaticValue.Combo = 0;
		anm = GetComponent<Animator> ();
		// The in-memory high score is overwritten only when one has been saved; otherwise the
		// static value from earlier runs in this session stays.
		if(PlayerPrefs.HasKey("HiScore")){
			StaticValue.HiScore = PlayerPrefs.GetInt("HiScore");
		}
		// The toggle runs only when CBFlug is true, so it always sets it to false. One
		// interstitial is therefore shown per set of the flag, not on every scene load.
		if(StaticValue.CBFlug) //戻ってきた
		{
			Chartboost.showInterstitial (CBLocation.HomeScreen);
			StaticValue.CBFlug = !StaticValue.CBFlug;
		}
	}

	public void Restart()
	{
		// A restart is a new run: the high score is saved before the score is cleared.
		PlayerPrefs.SetInt("HiScore", StaticValue.HiScore);
		StaticValue.Score = 0;
		// Reloading the active scene rebuilds every object in it, while StaticValue fields keep
		// their values across the reload.
		SceneManager.LoadScene(SceneManager.GetActiveScene().name );
	}
	
	void Update () {
		// Animations speed up together with movement as GameSpeed rises.
		anm.speed = StaticValue.GameSpeed;
		// DodgeBlock and SpawnerYoYo read this copy, so they only see a death once this Update
		// runs after OutProcess.
		StaticValue.Cat_Dead = dead;
		
		// GameSpeed above 1 decays by 0.0005 * 100 = 0.05 per second and is clamped at 1. For
		// example, 2.0 returns to 1 in about 20 seconds.
		if(StaticValue.GameSpeed <= 1)
			StaticValue.GameSpeed = 1;
		else
            StaticValue.GameSpeed -= 0.0005f * (Time.deltaTime * 100);

	
		// Vertical wrap: leaving below -5.4 puts the cat at +5.4 and the reverse, so y = -5.5
		// becomes 5.4.
		if(transform.position.y < -5.4f)
			transform.position = new Vector3(transform.position.x,5.4f,transform.position.z);
		if(transform.position.y > 5.4f)
			transform.position = new Vector3(transform.position.x,-5.4f,transform.position.z);
		
		
		
		//一瞬待つ(Animation中の移動を制限する)
		if(csec < 0)
		{//生きていたら
			// Alive: move vertically by MoveStep * GameSpeed * 50 units per second. Multiplying by
			// Time.deltaTime keeps the rate independent of frame rate.
			if(!dead)
			{
				if(MovingUp)
					transform.position += new Vector3(0,MoveStep * StaticValue.GameSpeed * (Time.deltaTime * 100) / 2,0);
				else
					transform.position -= new Vector3(0,MoveStep * StaticValue.GameSpeed * (Time.deltaTime * 100) / 2,0);
			}
			else
			{
				// Dead: slide along +x using the speed saved at death. With deadspeed 1.5 that is
				// 1.5 / 30 * 50 = 2.5 units per second.
				transform.position += new Vector3(deadspeed / 30 * (Time.deltaTime * 100) / 2,0,0);
			}
			
		}
		else
			csec -= Time.deltaTime;
		
		// DodgeBlock sets Cat_Attacked when a passed block is parked. Clearing it here means it
		// stays true only until the next Update.
		if(StaticValue.Cat_Attacked)
			StaticValue.Cat_Attacked = false;
	}
	
	/// <summary>
	/// Text that each Chartboost handler below appends one line to, so it grows with every ad
	/// event.
	/// </summary>
	public Text Log;

//////chartboost//////////////
	void OnEnable()
	{
		// Listen to all impression-related events
		Chartboost.didFailToLoadInterstitial += didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial += didDismissInterstitial;
		Chartboost.didCloseInterstitial += didCloseInterstitial;
		Chartboost.didClickInterstitial += didClickInterstitial;
		Chartboost.didCacheInterstitial += didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial += shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial += didDisplayInterstitial;
		
		Chartboost.didFailToLoadMoreApps += didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps += didDismissMoreApps;
		Chartboost.didCloseMoreApps += didCloseMoreApps;
		Chartboost.didClickMoreApps += didClickMoreApps;
		Chartboost.didCacheMoreApps += didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps += shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps += didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick += didFailToRecordClick;
		
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo += didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay += didCacheInPlay;
		Chartboost.didFailToLoadInPlay += didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation += didPauseClickForConfirmation;
		
		Chartboost.willDisplayVideo += willDisplayVideo;
	}
	
	/// <summary>
	/// Removes exactly the handlers added in OnEnable. The events are static, so without this a
	/// destroyed controller from before a Restart would still be invoked, and the reloaded scene
	/// would add a second set.
	/// </summary>
	void OnDisable()
	{
		Chartboost.didFailToLoadInterstitial -= didFailToLoadInterstitial;
		Chartboost.didDismissInterstitial -= didDismissInterstitial;
		Chartboost.didCloseInterstitial -= didCloseInterstitial;
		Chartboost.didClickInterstitial -= didClickInterstitial;
		Chartboost.didCacheInterstitial -= didCacheInterstitial;
		Chartboost.shouldDisplayInterstitial -= shouldDisplayInterstitial;
		Chartboost.didDisplayInterstitial -= didDisplayInterstitial;
		
		Chartboost.didFailToLoadMoreApps -= didFailToLoadMoreApps;
		Chartboost.didDismissMoreApps -= didDismissMoreApps;
		Chartboost.didCloseMoreApps -= didCloseMoreApps;
		Chartboost.didClickMoreApps -= didClickMoreApps;
		Chartboost.didCacheMoreApps -= didCacheMoreApps;
		Chartboost.shouldDisplayMoreApps -= shouldDisplayMoreApps;
		Chartboost.didDisplayMoreApps -= didDisplayMoreApps;
		
		Chartboost.didFailToRecordClick -= didFailToRecordClick;
		
		Chartboost.didFailToLoadRewardedVideo -= didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo -= didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo -= didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo -= didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo -= didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo -= shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo -= didCompleteRewardedVideo;
		Chartboost.didDisplayRewardedVideo -= didDisplayRewardedVideo;
		
		Chartboost.didCacheInPlay -= didCacheInPlay;
		Chartboost.didFailToLoadInPlay -= didFailToLoadInPlay;
		
		Chartboost.didPauseClickForConfirmation -= didPauseClickForConfirmation;
		
		Chartboost.willDisplayVideo -= willDisplayVideo;
	}
	
	void didFailToLoadInterstitial(CBLocation location, CBImpressionError error) {
		Log.text += "\n"+string.Format("didFailToLoadInterstitial: {0} at location {1}", error, location);
	}
	
	void didDismissInterstitial(CBLocation location) {
		Log.text += "\ndidDismissInterstitial: " + location;
	}
	
	void didCloseInterstitial(CBLocation location) {
		Log.text += "\ndidCloseInterstitial: " + location;
		
		// Restores the volume that willDisplayVideo turned down.
		VolumeAccess (true);
	}
	
	void didClickInterstitial(CBLocation location) {
		Log.text += "\ndidClickInterstitial: " + location;
	}
	
	void didCacheInterstitial(CBLocation location) {
		Log.text += "\ndidCacheInterstitial: " + location;
	}
	
	/// <summary>
	/// Returning true allows the interstitial at any location. The more-apps and rewarded-video
	/// should handlers do the same.
	/// </summary>
	bool shouldDisplayInterstitial(CBLocation location) {
		Log.text += "\nshouldDisplayInterstitial: " + location;
		return true;
	}
	
	void didDisplayInterstitial(CBLocation location) {
		Log.text += "\ndidDisplayInterstitial: " + location;
	}
	
	void didFailToLoadMoreApps(CBLocation location, CBImpressionError error) {
		Log.text += "\n"+string.Format("didFailToLoadMoreApps: {0} at location: {1}", error, location);
	}
	
	void didDismissMoreApps(CBLocation location) {
		Log.text += "\n"+string.Format("didDismissMoreApps at location: {0}", location);
	}
	
	void didCloseMoreApps(CBLocation location) {
		Log.text += "\n"+string.Format("didCloseMoreApps at location: {0}", location);
	}
	
	void didClickMoreApps(CBLocation location) {
		Log.text += "\n"+string.Format("didClickMoreApps at location: {0}", location);
	}
	
	void didCacheMoreApps(CBLocation location) {
		Log.text += "\n"+string.Format("didCacheMoreApps at location: {0}", location);
	}
	
	bool shouldDisplayMoreApps(CBLocation location) {
		Log.text += "\n"+string.Format("shouldDisplayMoreApps at location: {0}", location);
		return true;
	}
	
	void didDisplayMoreApps(CBLocation location) {
		Log.text += "\ndidDisplayMoreApps: " + location;
	}
	
	void didFailToRecordClick(CBLocation location, CBImpressionError error) {
		Log.text += "\n"+string.Format("didFailToRecordClick: {0} at location: {1}", error, location);
	}
	
	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) {
		Log.text += "\n"+string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location);
	}
	
	void didDismissRewardedVideo(CBLocation location) {
		Log.text += "\ndidDismissRewardedVideo: " + location;
	}
	
	void didCloseRewardedVideo(CBLocation location) {
		Log.text += "\ndidCloseRewardedVideo: " + location;
	}
	
	void didClickRewardedVideo(CBLocation location) {
		Log.text += "\ndidClickRewardedVideo: " + location;
	}
	
	void didCacheRewardedVideo(CBLocation location) {
		Log.text += "\ndidCacheRewardedVideo: " + location;
	}
	
	bool shouldDisplayRewardedVideo(CBLocation location) {
		Log.text += "\nshouldDisplayRewardedVideo: " + location;
		return true;
	}
	
	/// <summary>
	/// The reward amount is only logged; nothing is granted here.
	/// </summary>
	void didCompleteRewardedVideo(CBLocation location, int reward) {
		Log.text += "\n"+string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location);
	}
	
	void didDisplayRewardedVideo(CBLocation location) {
		Log.text += "\ndidDisplayRewardedVideo: " + location;
	}
	
	void didCacheInPlay(CBLocation location) {
		Log.text += "\ndidCacheInPlay called: " + location;
	}
	
	void didFailToLoadInPlay(CBLocation location, CBImpressionError error) {
		Log.text += "\n"+string.Format("didFailToLoadInPlay: {0} at location: {1}", error, location);
	}
	void didPauseClickForConfirmation() {
		Log.text += "\ndidPauseClickForConfirmation called";
	}
	
	void willDisplayVideo(CBLocation location) {
		Log.text += "\nwillDisplayVideo: " + location;

		// Silences both sources while an ad video plays; didCloseInterstitial turns them back up.
		VolumeAccess (false);
	}
	
	/// <summary>
	/// Sets both volumes to 1 or 0, but only while StaticValue.SoundOn is true, so a player who
	/// muted the game is not unmuted when an ad closes.
	/// </summary>
	void VolumeAccess(bool f)
	{
		if (StaticValue.SoundOn)
		{
			SoundManager.SfxSource.volume = f ? 1 : 0;
			SoundManager.BgmSource.volume = f ? 1 : 0;
		}
	}
	
	
	/// <summary>
	/// The csec guard blocks a death during the pause after a successful In hit. The dead guard
	/// makes the body run at most once per run.
	/// </summary>
	public void OutProcess(Collider2D col)
	{
		//中じゃない&&死んでない
		if(csec < 0 && !dead)
		{
			dead = true;
			// The speed at death drives the slide in Update. GameSpeed is then reset to 1, and
			// because it is static, the next run starts from 1.
			deadspeed = StaticValue.GameSpeed;
			StaticValue.GameSpeed = 1.0f;
			// Destroys the whole block object that owns the hit collider, found by walking up to
			// its DodgeBlock.
			Destroy(col.gameObject.GetComponentInParent<DodgeBlock>().gameObject);
			
			anm.SetTrigger("dead");
			
			SoundManager.SfxSource.pitch = 1.0f;
			SoundManager.PlayBomb();
			SoundManager.StopBGM();
			
			RestartButton.SetActive(true);
		}
	}
	
	/// <summary>
	/// Type 1 adds 0.21875 to GameSpeed and Combo + 2 to Score; type 2 adds 0.1875 and Combo + 1.
	/// For example, Combo 3 on a type 1 block scores 5. Any other type changes neither value, but
	/// still starts the pause and snaps the cat.
	/// </summary>
	public void InProcess(Collider2D col)
	{
		//中じゃない&&死んでない
		if(csec < 0 && !dead)
		{
			if(col.gameObject.GetComponentInParent<DodgeBlock>().type == 1)//big
			{//攻撃
				anm.SetTrigger("attack");
				StaticValue.GameSpeed += 0.21875f;
				StaticValue.Score += StaticValue.Combo + 2;
			}
			else if(col.gameObject.GetComponentInParent<DodgeBlock>().type == 2)//small
			{//ギブアップ
				anm.SetTrigger("zuza");
				StaticValue.GameSpeed += 0.1875f;
				StaticValue.Score += StaticValue.Combo + 1;
			}
			
			col.gameObject.GetComponentInParent<DodgeBlock>().went = true;
			
			
			// HiScore is raised in memory as soon as Score passes it.
			StaticValue.HiScore = StaticValue.Score > StaticValue.HiScore ? StaticValue.Score : StaticValue.HiScore;
			
			
			PointDraw.text = "Score: "+StaticValue.Score+"\n HiScore: "+StaticValue.HiScore;
			
			// GameSpeed has already been raised, so the new speed sets the pause: at GameSpeed 2
			// it is 0.5 / 2 = 0.25 s.
			csec = 0.5f / StaticValue.GameSpeed;
			
			// Byun2 and Byun park the block at x = -100 and set byun. DodgeBlock's next
			// FixedUpdate then adds 1 to Combo, so this hit was scored with the combo from before
			// it.
			if(col.gameObject.GetComponentInParent<DodgeBlock>().type == 1)
			{
				col.gameObject.GetComponentInParent<DodgeBlock>().Byun2();
			}
			else if(col.gameObject.GetComponentInParent<DodgeBlock>().type == 2)
			{
				col.gameObject.GetComponentInParent<DodgeBlock>().Byun();
			}
			
			// Snaps the cat to the y of the In collider it touched.
			transform.position = new Vector3(transform.position.x,col.gameObject.transform.position.y,transform.position.z);
		}
	}
	
	public void PlaySoundByun()
	{
		if(anm.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base Layer.neko2_walk"))
		{//flatを経由せず、直接attackとzuzaに行くのだが、そのモーションの１フレーム目にここに来てしまうので、そこを除く処理。
			//だるだるしているときはなりません
			print("aaa");
			// Pitch rises with speed: 0.75 + GameSpeed / 5 gives 0.95 at speed 1 and 1.15 at speed
			// 2. OutProcess sets it back to 1 for the death sound.
			SoundManager.SfxSource.pitch = 0.75f + StaticValue.GameSpeed / 5f;
			SoundManager.PlayIn();
			
		}
	}
	
	public void PlaySoundHyoro()
	{
		// Same walk-state check and pitch rule as PlaySoundByun.
		if(anm.GetCurrentAnimatorStateInfo(0).nameHash != Animator.StringToHash("Base Layer.neko2_walk"))
		{
			//だるだるしているときはなりません
			SoundManager.SfxSource.pitch = 0.75f + StaticValue.GameSpeed / 5f;
			SoundManager.PlayHyoro();
		}
	}
	
	/// <summary>
	/// The same handlers can also be reached through catcol. A second call for the same hit does
	/// nothing, because InProcess makes csec positive and OutProcess sets dead.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.name == "Out")
			OutProcess(col);
		
		if(col.gameObject.name == "In")
			InProcess(col);
	}
}
