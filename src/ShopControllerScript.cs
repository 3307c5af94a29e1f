/*
 * Drives a skin-selection shop screen: every frame it reads the current skin index from
 * AppSettings.ActualPlayerSkin and sets the name, requirement text, badges and back, forward,
 * select, unlock and like buttons to match. Unlock state lives in ObscuredPrefs, with one boolean
 * per skin keyed by its index as a string, and an integer "newSkin" that marks a newly unlocked
 * skin not yet viewed. Start sets the initial buttons and score labels, and Update then overwrites
 * the screen from saved state on every frame. The like flow sets skin 19's key on a timer, and
 * Update picks up the change on its next frame.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ShopControllerScript : MonoBehaviour {
	
	//reference to script
	private static ShopControllerScript instance;
	
	/// <summary>
	/// Holds the per-skin hasNotBeenSeen flags that Update clears, and runs CheckUnlocks from Start
	/// when everything is already unlocked.
	/// </summary>
	public SkinsUnlockChecker skinChecker;

	//nowy sprite na nie odwiedzonym wyborze skina
	public GameObject newSkinOnButton;

	//obiekt do wyboru skina
	public GameObject back;

	//obiekt wylaczony wybor skina
	public GameObject backBlocked;

	//obiekt do wyboru skina
	public GameObject foreward;

	//obiekt wylaczony wybor skina
	public GameObject forewardBlocked;

	//obiekt do odblokowywania skina
	public GameObject unlock;

	//obiekt do wybrania skina
	public GameObject select;

	//obiekt wylaczony wybor skina
	public GameObject selectBlocked;

	/// <summary>
	/// Button shown in place of select on skin 19 until its key is set; every other case hides it.
	/// </summary>
	public GameObject like;

	//nowy skin flaga
	public GameObject newSkin;

	//restore tip
	public GameObject restoreFlag;

	//restore pop-up
	public GameObject restorePopUp;

	/// <summary>
	/// Label for the saved "total" value; best is filled the same way from "best".
	/// </summary>
	public Text total;

	//tekst z najlepszym wynikiem
	public Text best;
	
	//tekst info o co chodzi
	public Text infoText;
	
	//tekst nazwy wybranego koloru
	public Text nameText;
	
	/// <summary>
	/// Assigned in the editor; nothing in this class reads it.
	/// </summary>
	public PlayerSpawnerScript spawnerScript;
	
	/// <summary>
	/// Replaces a skin's requirement text in infoText once that skin's key is true.
	/// </summary>
	private string unlockedText = "UNLOCKED";
	
	/// <summary>
	/// Requirement texts, one per skin index; each is shown in infoText while that skin is still
	/// locked.
	/// </summary>
	private string greenText = "SCORE A TOUCHDOWN";
	
	private string violetText = "SCORE 2 TOUCHDOWNS";
	
	private string steelersText = "SCORE 5\nOR\nTOTAL TDs 10";
	
	private string vikingsText = "SCORE 3 TDs\n3 TIMES\nIN A ROW";
	
	private string seahawksText = "SCORE 7\nOR\nTOTAL TDs 70";
	
	private string broncosText = "SCORE 7 TDs\n3 TIMES\nIN A ROW";
	
	private string cowboysText = "SCORE 10\nOR\nTOTAL TDs 100";
	
	private string patriotsText = "SCORE 10 TDs\n3 TIMES\nIN A ROW";
	
	private string redsText = "SCORE 15\nOR\nTOTAL TDs 130";
	
	private string coltsText = "SCORE 13 TDs\n3 TIMES\nIN A ROW";
	
	private string cardinalsText = "SCORE 18\nOR\nTOTAL TDs 150";
	
	private string bengalsText = "SCORE 17 TDs\n3 TIMES\nIN A ROW";
	
	private string packersText = "SCORE 19\nOR\nTOTAL TDs 180";
	
	private string lionsText = "GET ON THE FIELD\n25 TIMES";
	
	private string panthersText = "GET ON THE FIELD\n50 TIMES";
	
	private string ravensText = "GET ON THE FIELD\n100 TIMES";
	
	private string devilText = "SCORE 25\nOR\nTOTAL TDs 250";

	private string rebelText = "SCORE 35\nOR\nTOTAL TDs 350";
	
	private string heroText = "LIKE US ON FB";
	
	/// <summary>
	/// Texts for page 20, which offers unlocking every skin instead of showing one.
	/// </summary>
	private string txtUnlockAll = "UNLOCK ALL\nTEAMS";
	
	private string nameUnlockAll = "UNLOCK ALL";
	
	/// <summary>
	/// Display names, one per skin index, written to nameText by the matching case in Update.
	/// </summary>
	private string nameBlue = "TEAM BLUE";
	
	private string nameGreen = "TEAM GREEN";
	
	private string nameViolet = "TEAM VIOLET";
	
	private string nameSteelers = "PITTSBURGH";
	
	private string nameVikings = "MINNEAPOLIS";
	
	private string nameSeahawks = "SEATTLE";
	
	private string nameBroncos = "DENVER";
	
	private string nameCowboys = "DALLAS";
	
	private string namePatriots = "BOSTON";
	
	private string nameReds = "SAN FRANCISCO";
	
	private string nameColts = "INDIANAPOLIS";
	
	private string nameCardinals = "PHOENIX";
	
	private string nameBengals = "CINCINNATI";
	
	private string namePackers = "GREEN BAY";
	
	private string nameLions = "DETROIT";
	
	private string namePanthers = "CHARLOTTE";
	
	private string nameRavens = "BALTIMORE";
	
	private string nameDevil = "MR. DEVIL";
	
	private string nameRebel = "THE REBEL";
	
	private string nameHero = "TOUCHDOWN HERO";
	
	/// <summary>
	/// Per-skin "new" badge flags read by index in Update; indices 1 to 19 are read.
	/// </summary>
	public bool[] isNew;
	
	/// <summary>
	/// Its CheckAchievements runs after the like unlock, but only when the local user is
	/// authenticated.
	/// </summary>
	public GameCenterController gameCenterController;
	
	/// <summary>
	/// Its internetConnection flag decides whether the like flow starts or the error object is
	/// shown.
	/// </summary>
	public CheckInternetConnection internetConnection;
	
	/// <summary>
	/// Error object shown by ShowLikeError and hidden by HideLikeError.
	/// </summary>
	public GameObject likeError;
	

    /// <summary>
    /// Stores this component for GetInstance; if several instances wake, the last one is kept.
    /// </summary>
    void Awake (){
		instance = this;
    }

	void OnEnable (){

    }

    /// <summary>
    /// Sets the starting button layout and score labels; Update replaces the button layout on the
    /// first frame from the current skin index.
    /// </summary>
    void Start () {
		
		// Takes the checker's array so the badges in Update use the checker's flags.
		isNew = SkinsUnlockChecker.isNew;

		// Back blocked, forward enabled and the unlock button shown, with both select objects
		// hidden.
		SwitchBack(false);
		SwitchForeward(true);
		SwitchUnclock();

		// Concatenating with an empty string turns the saved integer into label text.
		best.text = "" + ObscuredPrefs.GetInt("best");
		total.text = ""+ObscuredPrefs.GetInt("total");
		
		// With everything already bought, the checker is asked to run its unlock pass again.
		if(ObscuredPrefs.GetBool("unlock_all"))
		{
			skinChecker.CheckUnlocks();
			
		}

		restorePopUp.SetActive(false);

    }
    
    /// <summary>
    /// Re-reads the checker's new-skin flags after the unlock-all purchase so the badges follow the
    /// checker's current array.
    /// </summary>
    public void ReCheckAfterBuyingUnlockAll()
	{
		isNew = SkinsUnlockChecker.isNew;
    }
	
	/// <summary>
	/// Rebuilds the whole screen state every frame from saved prefs, so changes made elsewhere,
	/// such as ChangeLikeToSelect, show up on the next frame with no explicit refresh.
	/// </summary>
	void Update () {

		// Cleared every frame; only case 20 turns it back on, so the restore tip appears only on
		// the unlock-all page.
		restoreFlag.SetActive(false);
		
		// Cases 0 to 20 each set the full layout for one page; any other value only enables both
		// arrows and leaves the texts as they were.
		switch (AppSettings.ActualPlayerSkin){
			// Skin 0 needs no key: it is always shown as unlocked and selectable.
			case 0:
				infoText.text = unlockedText;
				nameText.text = nameBlue;
				like.SetActive(false);
				newSkin.SetActive(false);
				// The back arrow is blocked here when everything is unlocked and enabled
				// otherwise.
				if(ObscuredPrefs.GetBool("unlock_all")){
					SwitchBack(false);
				}else{
					SwitchBack(true);
				}
				SwitchSelect(true);
					// Any pending "newSkin" index above 0 lies further on, so the indicator is
					// lit.
					if(ObscuredPrefs.GetInt("newSkin") > 0){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				break;
			// Skins 1 to 18 follow one pattern: show the requirement, and switch to "UNLOCKED"
			// with select enabled once the key named by the index is true.
			case 1:
				infoText.text = greenText;
				nameText.text = nameGreen;
				like.SetActive(false);
				newSkin.SetActive(false);
				// The new badge is cleared first and then set only when the flag is on, so it
				// never stays lit from the previous skin.
				if(isNew[1]){
					newSkin.SetActive(true);
				}
				// The key is the skin index as a string, here "1".
				if(ObscuredPrefs.GetBool("1")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					// Viewing the skin stored in "newSkin" resets it to 0, which is how a new skin
					// counts as seen. With newSkin at 5, pages 1 to 4 light the indicator because
					// 5 is greater than their index; reaching page 5 stores 0 and hides it.
					if(ObscuredPrefs.GetInt("newSkin") == 1){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					// The indicator stays lit only while the pending new skin has a higher index
					// than the current page.
					if(ObscuredPrefs.GetInt("newSkin") > 1){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				break;
			// Same steps as case 1 with index 2 and its own texts.
			case 2:
				infoText.text = violetText;
				nameText.text = nameViolet;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[2]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("2")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 2){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 2){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				break;
			case 3:
				infoText.text = steelersText;
				nameText.text = nameSteelers;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[3]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("3")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 3){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 3){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				// From skin 3 onward, viewing a skin also clears its hasNotBeenSeen entry in the
				// checker.
				skinChecker.hasNotBeenSeen [3] = false;
				break;
			case 4:
				infoText.text = vikingsText;
				nameText.text = nameVikings;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[4]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("4")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 4){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 4){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [4] = false;
				break;
			// Cases 4 to 18 repeat case 3 with their own index, texts and key.
			case 5:
				infoText.text = seahawksText;
				nameText.text = nameSeahawks;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[5]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("5")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 5){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 5){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [5] = false;
				break;
			case 6:
				infoText.text = broncosText;
				nameText.text = nameBroncos;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[6]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("6")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 6){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 6){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [6] = false;
				break;
			case 7:
				infoText.text = cowboysText;
				nameText.text = nameCowboys;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[7]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("7")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 7){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 7){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [7] = false;
				break;
			case 8:
				infoText.text = patriotsText;
				nameText.text = namePatriots;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[8]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("8")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 8){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 8){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [8] = false;
				break;
			case 9:
				infoText.text = redsText;
				nameText.text = nameReds;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[9]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("9")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 9){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 9){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [9] = false;
				break;
			case 10:
				infoText.text = coltsText;
				nameText.text = nameColts;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[10]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("10")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 10){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 10){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [10] = false;
				break;
			case 11:
				infoText.text = cardinalsText;
				nameText.text = nameCardinals;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[11]){
					newSkin.SetActive(true);
				}
				if(ObscuredPrefs.GetBool("11")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 11){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 11){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [11] = false;
				break;
			case 12:
				infoText.text = bengalsText;
				nameText.text = nameBengals;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[12]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("12")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 12){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 12){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [12] = false;
				break;
			case 13:
				infoText.text = packersText;
				nameText.text = namePackers;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[13]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("13")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 13){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 13){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [13] = false;
				break;
			case 14:
				infoText.text = lionsText;
				nameText.text = nameLions;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[14]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("14")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 14){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 14){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [14] = false;
				break;
			case 15:
				infoText.text = panthersText;
				nameText.text = namePanthers;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[15]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("15")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 15){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 15){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [15] = false;
				break;
			case 16:
				infoText.text = ravensText;
				nameText.text = nameRavens;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[16]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("16")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 16){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 16){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [16] = false;
				break;
			case 17:
				infoText.text = devilText;
				nameText.text = nameDevil;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[17]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("17")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 17){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 17){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [17] = false;
				break;
			case 18:
				infoText.text = rebelText;
				nameText.text = nameRebel;
				like.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[18]){
					newSkin.SetActive(true);
				}	
				if(ObscuredPrefs.GetBool("18")){
					SwitchSelect(true);
					infoText.text = unlockedText;
				}else{
					SwitchSelect(false);
				}
				SwitchBack(true);
				SwitchForeward(true);
					if(ObscuredPrefs.GetInt("newSkin") == 18){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 18){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				skinChecker.hasNotBeenSeen [18] = false;
				break;
			// Skin 19 is unlocked by the like flow instead of a score, and its page has the
			// forward arrow blocked.
			case 19:
				infoText.text = heroText;
				nameText.text = nameHero;
				// The select, blocked and unlock objects are all hidden first so only like, or
				// select once unlocked, is visible.
				select.SetActive(false);
				selectBlocked.SetActive(false);
				unlock.SetActive(false);
				newSkin.SetActive(false);
				if(isNew[19]){
					newSkin.SetActive(true);
				}	
				// Until ChangeLikeToSelect sets key "19", the like button stands in for select.
				if(!ObscuredPrefs.GetBool("19")){
					like.SetActive(true);
				}else{
					like.SetActive(false);
					select.SetActive(true);
					infoText.text = unlockedText;
				}
				skinChecker.hasNotBeenSeen [19] = false;
				SwitchBack(true);
				SwitchForeward(false);
					if(ObscuredPrefs.GetInt("newSkin") == 19){
						ObscuredPrefs.SetInt("newSkin", 0);
					}
					if(ObscuredPrefs.GetInt("newSkin") > 19){
						newSkinOnButton.SetActive(true);
					}else{
						newSkinOnButton.SetActive(false);
					}
				break;
			// Unlock-all page: the back arrow is blocked and forward enabled, with the unlock
			// button and restore tip shown.
			case 20:
				infoText.text = txtUnlockAll;
				nameText.text = nameUnlockAll;
				like.SetActive(false);
				select.SetActive(false);
				selectBlocked.SetActive(false);
				unlock.SetActive(true);
				SwitchBack(false);
				SwitchForeward(true);
				restoreFlag.SetActive(true);
					// The indicator is hidden here only when no new skin is pending; otherwise it
					// keeps its last state.
					if(ObscuredPrefs.GetInt("newSkin") == 0){
						newSkinOnButton.SetActive(false);
					}
				break;
			default:
				SwitchBack(true);
				SwitchForeward(true);
				break;
		}
    }
	
	/// <summary>
	/// Shows exactly one of back and backBlocked.
	/// </summary>
	void SwitchBack(bool isEnabled) {
		if(isEnabled){
			back.SetActive(true);
			backBlocked.SetActive(false);		
		}else{
			back.SetActive(false);
			backBlocked.SetActive(true);
		}
    }
	
	/// <summary>
	/// Shows exactly one of like and select.
	/// </summary>
	void SwitchLike(bool isEnabled) {
		if(isEnabled){
			like.SetActive(true);
			select.SetActive(false);		
		}else{
			like.SetActive(false);
			select.SetActive(true);
		}
    }
	
	/// <summary>
	/// Shows exactly one of foreward and forewardBlocked.
	/// </summary>
	void SwitchForeward(bool isEnabled) {
		if(isEnabled){
			foreward.SetActive(true);
			forewardBlocked.SetActive(false);		
		}else{
			foreward.SetActive(false);
			forewardBlocked.SetActive(true);
		}
    }
	
	/// <summary>
	/// Shows exactly one of select and selectBlocked and always hides unlock, so a skin page never
	/// keeps the unlock button.
	/// </summary>
	void SwitchSelect(bool isEnabled) {
		if(isEnabled){
			select.SetActive(true);
			selectBlocked.SetActive(false);		
		}else{
			select.SetActive(false);
			selectBlocked.SetActive(true);
		}
		unlock.SetActive(false);
    }
	
	/// <summary>
	/// Puts the select area into unlock mode: both select objects hidden, unlock shown.
	/// </summary>
	void SwitchUnclock() {
		select.SetActive(false);
		selectBlocked.SetActive(false);
		unlock.SetActive(true);
    }
	
	/// <summary>
	/// With a connection, schedules the page opening after 0.1 s and the unlock after 2 s; Invoke
	/// finds them by name, so renaming either method breaks the calls. Without a connection only
	/// the error object appears.
	/// </summary>
	public void LikeButtonUnlock() {
		if(internetConnection.internetConnection){
			Invoke("LikeUnlock", 0.1f);
            Invoke("ChangeLikeToSelect", 2);
		}else{
			ShowLikeError();
		}
    }
	
    /// <summary>
    /// Opens the page in the browser and saves the "liked" flag.
    /// </summary>
    void LikeUnlock()
    {
        Application.OpenURL("https://www.facebook.com/ixbedor");
        ObscuredPrefs.SetBool("liked",true);
        ObscuredPrefs.Save();
        Debug.Log("Liked on facebook!");
    }
    
    /// <summary>
    /// Sets key "19", which Update reads, so skin 19 shows as unlocked with select from the next
    /// frame; the saved prefs keep it across sessions.
    /// </summary>
    void ChangeLikeToSelect()
    {
    	ObscuredPrefs.SetBool("19", true);

    	Debug.Log("unlocking HERO by button");
		ObscuredPrefs.Save();
		like.SetActive(false);
		select.SetActive(true);
		// Achievements are checked only with an authenticated Social local user.
		if(Social.localUser.authenticated){
			gameCenterController.CheckAchievements();
		}
    }
    	
    void ShowLikeError(){
    	
    	likeError.SetActive(true);
    	
    }
    
    public void HideLikeError(){
    	
    	likeError.SetActive(false);
    	
    }
    
	/// <summary>
	/// Returns the component stored in Awake, or null if none has woken yet.
	/// </summary>
	public static ShopControllerScript GetInstance()
	{
		return instance;
	}
}
