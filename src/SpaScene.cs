/*
 * Runs the spa stage as a chain of tool steps: shower, soap, a second shower, towel, cream brush
 * and sponge, mask brush and second sponge, then an eye fruit choice before moving on to the
 * makeup scene. Other scripts report progress through the public setters and the shower and soap
 * callbacks. They also call ItemDragged and ItemReleased with the tool being handled; those read
 * the step flags and switch the next tool's collider and scale tween on. After each finished stage
 * the mainButtons strip slides 600 units left to the next set of tools. OnEnable resets everything
 * through SetUI each time the menu is shown.
 */
using System;
using UnityEngine;

public class SpaScene : BaseMenu
{
    public GameObject soap;
    public GameObject body;
    public GameObject eyes;
    public GameObject towel;
    public GameObject blink;
    public GameObject sponge;
    public GameObject sponge2;
    public GameObject maskBrush;
    public GameObject itemsGrid;
    public GameObject sideScroll;
    public GameObject creamBrush;
    public GameObject progressBar;
    public GameObject gridImage;
    public GameObject itemCream;
    public GameObject itemDust;
    public GameObject itemFoam;
    public GameObject itemWater;
    public GameObject itemEyeFruit;
    public GameObject itemFruitMask;
    public GameObject mainButtons;
    public GameObject shower;
    public GameObject sampleEyeFruit;
    public GameObject btnNext;
    public GameObject nBody;
    public GameObject nEyes;
    public GameObject nBlink;
    public GameObject btnCucumber;
    public GameObject[] fruitArray;
    public GameObject bubblesParticles;
    public GameObject[] btnsParticles;
    public AudioClip sSoap;
    public AudioClip sbrush;
    public AudioClip sShower;
    public AudioClip sCreamBrush;
    public AudioClip[] audioArray;
    
    
    Vector3 pointOne;
    Vector3 pointTwo;
    Vector3 pointFour;
    Vector3 pointThree;
    bool firstShowerDone;
    bool secondShowerDone;
    bool isSoapPasted;
    bool firstStepDone;
    bool secondStepDone;
    bool thirdStepDone;
    bool fourthStepDone;
    bool creamPasted;
    bool maskPasted;
    bool disableShower;
    bool stopBlinking;
    /// <summary>
    /// Set in Start, so Instance stays null until Start has run on the first activation; OnEnable
    /// runs before that and does not use it.
    /// </summary>
    static private SpaScene instance;
    
    static public SpaScene Instance
    {
        get {return instance;}
        set { instance=value; }
    }
    void Start(){
        instance=this;
        RefreshPanel();
        
    }
    /// <summary>
    /// Copies the GameManager fruit list onto the fruit buttons; Start calls it once, and it is
    /// public so it can be run again later.
    /// </summary>
    public void RefreshPanel(){
        applyGameStateOnUIList(ref fruitArray, Singleton<GameManager>.Instance.FruitList);
        
    }
    /// <summary>
    /// Index i of dataArray drives index i of gameObjects, so gameObjects must be at least as long
    /// as dataArray. Null slots are skipped, and every item must be a Decoration or the cast
    /// throws. The sprite is set both as the shown sprite and as the button's normalSprite, so the
    /// button keeps the image when it returns to its idle state.
    /// </summary>
    void applyGameStateOnUIList(ref GameObject [] gameObjects, BaseItem [] dataArray){
        
        for(int i=0; i<dataArray.Length; i++){
            if(gameObjects[i]!=null){
                Decoration itemCorrespondingToArrayUI=gameObjects[i].GetComponent<Decoration>();
                Decoration itemInArray=(Decoration)dataArray[i];
                
                itemInArray.makeClone(ref itemCorrespondingToArrayUI);
                itemCorrespondingToArrayUI.gameObject.GetComponent<UISprite>().spriteName=itemInArray.imageName;
                itemCorrespondingToArrayUI.gameObject.GetComponent<UISprite>().MakePixelPerfect();
                itemCorrespondingToArrayUI.gameObject.GetComponent<UIButton>().normalSprite=itemInArray.imageName;
                itemCorrespondingToArrayUI.applyUIChanges();
            }
        }
    }
    void OnEnable(){
        
        // Four stops for mainButtons, 600 units apart on x at y -360. SetUI slides the strip from
        // pointFour (-1800) to pointOne (0); later stages move it One to Two, Two to Three, then
        // Three to Four.
        pointOne=new Vector3(0, -360, 0);
        pointTwo=new Vector3(-600, -360, 0);
        pointThree=new Vector3(-1200, -360, 0);
        pointFour=new Vector3(-1800, -360, 0);
        
        SetUI();
        Singleton<GameManager>.Instance.SpaSceneAtivated(true);
        UniversalAnalytics.LogScreenView("SpaScene");
    }
    /// <summary>
    /// Hides the blink overlay and, unless blinking is stopped, calls StopBlinking after 2.2 to 3.5
    /// seconds. StopBlinking shows the overlay for 0.4 seconds and then calls back here, so each
    /// cycle is one open spell followed by a 0.4-second blink.
    /// </summary>
    void BlinkEye(){
        blink.SetActive(false);
        if(!stopBlinking){
            float randomSeconds=UnityEngine.Random.Range(2.2f, 3.5f);
            Invoke("StopBlinking", randomSeconds);
        }
    }
    
    /// <summary>
    /// When stopBlinking is set this hides the overlay and schedules nothing, which ends the loop.
    /// </summary>
    void StopBlinking(){
        
        if(!stopBlinking){
            
            blink.SetActive(true);
            Invoke("BlinkEye", 0.4f);        
        }else{
            blink.SetActive(false);
        }
        
    }
    void Update () {
        // Escape resets the tools and leaves the menu; the step flags are cleared later, by SetUI,
        // when the menu is enabled again.
        if (Input.GetKeyDown(KeyCode.Escape)){
            ResetScene();
            Singleton<MenuManager>.Instance.PopMenu();
        }
        
        
    }
    
    /// <summary>
    /// Puts every step flag back to the start of the flow and restarts the blink loop, dropping the
    /// one still pending from an earlier visit.
    /// </summary>
    void SetUI(){
        
        // disableShower starts true, so releasing the shower before the first shower is done only
        // restarts its scale tween.
        disableShower=true;
        maskPasted=false;
        creamPasted=false;
        firstStepDone=false;
        secondStepDone=false;
        thirdStepDone=false;
        fourthStepDone=false;
        isSoapPasted=false;
        stopBlinking=false;
        firstShowerDone=false;
        secondShowerDone=false;
        CancelInvoke("BlinkEye");
        CancelInvoke("StopBlinking");
        BlinkEye();
        btnNext.SetActive(false);
        progressBar.GetComponent<UIProgressBar>().value=0.0f;
        itemEyeFruit.GetComponent<TweenScale>().ResetToBeginning();
        progressBar.GetComponent<TweenPosition>().PlayReverse();
        shower.GetComponent<BoxCollider>().enabled=true;
        shower.GetComponent<TweenScale>().enabled=true;
        // Snap the strip to pointFour and tween it to pointOne so the first set of tools slides
        // in.
        mainButtons.transform.localPosition=pointFour;
        mainButtons.GetComponent<TweenPosition>().from=pointFour;
        mainButtons.GetComponent<TweenPosition>().to=pointOne;
        mainButtons.GetComponent<TweenPosition>().PlayForward();
        
        
        
        itemCream.GetComponent<AnimatedAlpha>().alpha=0;
        // Only the dust layer starts at full alpha; the other layers start at 0.
        itemDust.GetComponent<AnimatedAlpha>().alpha=1;
        itemFoam.GetComponent<AnimatedAlpha>().alpha=0;
        itemWater.GetComponent<AnimatedAlpha>().alpha=0;
        itemFruitMask.GetComponent<AnimatedAlpha>().alpha=0;
        itemEyeFruit.SetActive(false);
        
        string path=Singleton<GameManager>.Instance.GetSelectedGirlPath();
        // Resources.Load returns null when nothing is found at the path, and the as cast gives
        // null for anything that is not a texture, so a bad path leaves the texture empty instead
        // of throwing.
        Texture2D image=Resources.Load(path) as Texture2D;
        body.GetComponent<UITexture>().mainTexture=image;
        body.GetComponent<UITexture>().MakePixelPerfect();
        
        path=Singleton<GameManager>.Instance.GetMakeUpGirlPath();
        image=Resources.Load(path) as Texture2D;
        nBody.GetComponent<UITexture>().mainTexture=image;
        nBody.GetComponent<UITexture>().MakePixelPerfect();
        print("Body Image " + path);
        
        path=Singleton<GameManager>.Instance.GetEyesPath();
        image=Resources.Load(path) as Texture2D;
        eyes.GetComponent<UITexture>().mainTexture=image;
        eyes.GetComponent<UITexture>().MakePixelPerfect();
        // The eyes texture is shared by eyes and nEyes; below, the blink texture is shared the
        // same way by blink and nBlink.
        nEyes.GetComponent<UITexture>().mainTexture=image;
        nEyes.GetComponent<UITexture>().MakePixelPerfect();
        print("Eye Image " + path);
        
        path=Singleton<GameManager>.Instance.GetBlinkPath();
        image=Resources.Load(path) as Texture2D;
        blink.GetComponent<UITexture>().mainTexture=image;
        blink.GetComponent<UITexture>().MakePixelPerfect();
        
        nBlink.GetComponent<UITexture>().mainTexture=image;
        nBlink.GetComponent<UITexture>().MakePixelPerfect();
        
        print("Blink Image " + path);
        
        // Every button particle emitter starts switched off.
        foreach(GameObject item in btnsParticles){
            item.GetComponent<ParticleEmitter>().emit=false;
        }
        
    }
    /// <summary>
    /// Turning the bubbles off also clears live particles, so they vanish at once instead of fading
    /// out.
    /// </summary>
    public void ShowBubbleParticles(bool shouldShow){
        bubblesParticles.gameObject.GetComponent<ParticleEmitter>().emit=shouldShow;
        if(!shouldShow){
            bubblesParticles.gameObject.GetComponent<ParticleEmitter>().ClearParticles();
        }
    }
    
    /// <summary>
    /// Puts the tools back to their starting state. Only the shower is usable; every other tool has
    /// its collider and scale tween off, and the towel is set to 0.6 scale. The strip, fruit grid
    /// and grid image tweens go back to their start. Of the step flags, it clears only the two
    /// shower flags.
    /// </summary>
    public void ResetScene(){
        firstShowerDone=false;
        secondShowerDone=false;
        
        shower.GetComponent<BoxCollider>().enabled=true;
        shower.GetComponent<TweenScale>().enabled=true;
        soap.GetComponent<BoxCollider>().enabled=false;
        soap.GetComponent<TweenScale>().enabled=false;
        
        towel.transform.localScale=new Vector3(0.6f, 0.6f, 0.6f);
        towel.GetComponent<BoxCollider>().enabled=false;
        towel.GetComponent<TweenScale>().enabled=false;
        sponge.GetComponent<BoxCollider>().enabled=false;
        sponge.GetComponent<TweenScale>().enabled=false;
        sponge2.GetComponent<BoxCollider>().enabled=false;
        sponge2.GetComponent<TweenScale>().enabled=false;
        creamBrush.GetComponent<BoxCollider>().enabled=false;
        creamBrush.GetComponent<TweenScale>().enabled=false;
        maskBrush.GetComponent<BoxCollider>().enabled=false;
        maskBrush.GetComponent<TweenScale>().enabled=false;
        
        mainButtons.GetComponent<TweenPosition>().ResetToBeginning();
        itemsGrid.GetComponent<TweenPosition>().ResetToBeginning();
        gridImage.GetComponent<TweenPosition>().ResetToBeginning();
        progressBar.GetComponent<UIProgressBar>().value=0;
    }
    
    
    /// <summary>
    /// Stops blinking and restarts the sponge's scale tween; the sponge collider itself is enabled
    /// only when the cream brush is released with creamPasted set.
    /// </summary>
    public void SetCreamPasted(){
        creamPasted=true;
        SetBlinking(true);
        sponge.GetComponent<TweenScale>().enabled=true;
    }
    /// <summary>
    /// Same as SetCreamPasted but for the mask, plus the brush sound; sponge2's collider is enabled
    /// when the mask brush is released afterwards.
    /// </summary>
    public void SetMaskPasted(){
        maskPasted=true;
        SetBlinking(true);
        AudioSource.PlayClipAtPoint(sbrush, Vector3.one);
        sponge2.GetComponent<TweenScale>().enabled=true;
    }
    public bool GetMaskPasted(){
        return maskPasted;
    }
    public bool GetCreamPasted(){
        return creamPasted;
    }
    
    
    
    /// <summary>
    /// firstStepDone is recomputed from both shower flags, so a call before the second shower
    /// leaves it false. The cream brush sound plays only when it comes out true.
    /// </summary>
    public void SetFirstStepDone(){
        firstStepDone=firstShowerDone && secondShowerDone;
        if(firstStepDone){
            AudioSource.PlayClipAtPoint(sCreamBrush, Vector3.one);
        }
    }
    
    
    //Secondstepget
    public bool GetSecondStepStatus(){
        return secondStepDone;
    }
    public bool GetThirdStepStatus(){
        return thirdStepDone;
    }
    public bool GetFourthStepStatus(){
        return fourthStepDone;
    }
    //Secondstepset
    public void SetSecondStepDone(){
        secondStepDone=true;
    }
    public void SetThirdStepDone(){
        // Random.Range with int bounds excludes the upper one, so the index runs from 0 to
        // Length-1; audioArray must not be empty.
        AudioSource.PlayClipAtPoint(audioArray[UnityEngine.Random.Range(0, audioArray.Length)], Vector3.one);
        thirdStepDone=true;
    }
    public void SetFourthStepDone(){
        fourthStepDone=true;
    }
    /// <summary>
    /// Opens the cream stage only after step one: enables the cream brush, then 0.2 seconds later
    /// slides the strip from pointOne to pointTwo. Called from the towel release.
    /// </summary>
    public void SoapStepDone(){
        if(firstStepDone){
            creamBrush.GetComponent<BoxCollider>().enabled=true;
            creamBrush.GetComponent<TweenScale>().enabled=true;
            Invoke("MoveSoapButton", 0.2f);
        }
    }
    void MoveSoapButton(){
        
        mainButtons.transform.localPosition=pointOne;
        mainButtons.GetComponent<TweenPosition>().from=pointOne;
        mainButtons.GetComponent<TweenPosition>().to=pointTwo;
        // ResetToBeginning before PlayForward makes the tween run again from the new from value
        // even if it has already played.
        mainButtons.GetComponent<TweenPosition>().ResetToBeginning();
        mainButtons.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// Called when a tool is let go; the tool's tag picks the case. Each case either restarts the
    /// tool's scale tween while its step is pending, or, once the step is done, turns that tool's
    /// collider off and opens the next tool. Each case ends by stopping an AudioSource: the soap
    /// object's for the soap, and the released item's otherwise. Tags are matched case-sensitively,
    /// so the second sponge must carry btnSponge2 with a lowercase b.
    /// </summary>
    public void ItemReleased(GameObject item){
        string tag=item.transform.tag;
        
        switch (tag){
            case "ItemShower":
                if(disableShower){
                    shower.GetComponent<TweenScale>().enabled=true;    
                }
                // disableShower is false only just after FirstShowerDone or SecondShowerDone has
                // run. That release turns the shower off and sets the flag back, so this happens
                // once per shower.
                if(!disableShower){
                    shower.GetComponent<BoxCollider>().enabled=false;
                    disableShower=true;
                    // After the first shower (secondShowerDone false, soap not pasted), the towel
                    // stays off and the soap collider ends up on. After the second shower, the
                    // towel comes on and the soap collider ends up off.
                    towel.GetComponent<BoxCollider>().enabled=secondShowerDone;
                    soap.GetComponent<BoxCollider>().enabled=secondShowerDone;
                    soap.GetComponent<BoxCollider>().enabled=!isSoapPasted && !secondShowerDone;
                    
                }
                item.GetComponent<AudioSource>().Stop();
                break;
            case "BtnSoap": 
                if(!isSoapPasted){
                    soap.GetComponent<TweenScale>().enabled=true;    
                }
                // Soap is pasted but the second shower is not done yet: clear the progress bar and
                // reopen the shower for the second shower.
                if(isSoapPasted && !secondShowerDone){
                    progressBar.GetComponent<UIProgressBar>().value=0;
                    shower.GetComponent<BoxCollider>().enabled=true;
                }
                // The soap stays grabbable until SoapPasted has been called.
                soap.GetComponent<BoxCollider>().enabled=!isSoapPasted;
                soap.GetComponent<AudioSource>().Stop();
                break;
            
            case "BtnCreamBrush":
                if(!creamPasted){
                    creamBrush.GetComponent<TweenScale>().enabled=true;    
                }else if(creamPasted){
                    creamBrush.GetComponent<BoxCollider>().enabled=false;
                    sponge.GetComponent<BoxCollider>().enabled=true;
                }
                
                item.GetComponent<AudioSource>().Stop();
                break;
            case "BtnTowel":
                // Before step one, the towel only restarts its tween; once step one is done,
                // releasing it closes the towel and opens the cream stage.
                if(!firstStepDone){
                    towel.GetComponent<TweenScale>().enabled=true;    
                }else{
                    towel.GetComponent<BoxCollider>().enabled=false;
                    SoapStepDone();
                }
                item.GetComponent<AudioSource>().Stop();
                break;
            case "BtnMaskBrush":
                if(!maskPasted){
                    maskBrush.GetComponent<TweenScale>().enabled=true;    
                }else if(maskPasted){
                    maskBrush.GetComponent<BoxCollider>().enabled=false;
                    sponge2.GetComponent<BoxCollider>().enabled=true;
                }
                item.GetComponent<AudioSource>().Stop();
                break;
            case "BtnSponge":
                
                // The sponge's tween runs while cream is on and step two is not done. Once step
                // two is set, and neither step three nor the mask is done, releasing the sponge
                // closes it and opens the mask stage.
                if(!secondStepDone && creamPasted){
                    sponge.GetComponent<TweenScale>().enabled=true;
                }
                if(secondStepDone && !thirdStepDone && !maskPasted){
                    sponge.GetComponent<BoxCollider>().enabled=false;
                    CreamStepDone();
                }
                
                item.GetComponent<AudioSource>().Stop();
                break;
            case "btnSponge2":
               
                // sponge2 does for the mask what the sponge does for cream: its tween runs while
                // the mask is on and step three is pending, and after step three, releasing it
                // closes it and opens the fruit stage.
                if(!thirdStepDone && maskPasted){
                    sponge2.GetComponent<TweenScale>().enabled=true;
                }else if(thirdStepDone){
                    sponge2.GetComponent<BoxCollider>().enabled=false;
                    MaskStepDone();
                }
                
                item.GetComponent<AudioSource>().Stop();
                break;
            
        }
        
    }
    /// <summary>
    /// Only after step two: enables the mask brush, then after 0.2 seconds slides the strip from
    /// pointTwo to pointThree.
    /// </summary>
    public void CreamStepDone(){
        if(secondStepDone){
            maskBrush.GetComponent<BoxCollider>().enabled=true;
            maskBrush.GetComponent<TweenScale>().enabled=true;            
            Invoke("MoveCreamButton", 0.2f);
        }
    }
    void MoveCreamButton(){
        
        mainButtons.transform.localPosition=pointTwo;
        mainButtons.GetComponent<TweenPosition>().from=pointTwo;
        mainButtons.GetComponent<TweenPosition>().to=pointThree;
        mainButtons.GetComponent<TweenPosition>().ResetToBeginning();
        mainButtons.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// Stops the scale tween of the tool being dragged; ItemReleased decides whether to restart it.
    /// The cucumber has a case here but none on release.
    /// </summary>
    public void ItemDragged(GameObject item){
        string tag=item.transform.tag;
        
        switch (tag){
            case "ItemShower":
                shower.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnSoap": 
                soap.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnTowel":
                towel.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnMaskBrush":
                maskBrush.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnCreamBrush":
                creamBrush.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnSponge":
                sponge.GetComponent<TweenScale>().enabled=false;
                break;
            case "btnSponge2":
                sponge2.GetComponent<TweenScale>().enabled=false;
                break;
            case "BtnCucumber":
                btnCucumber.GetComponent<TweenScale>().enabled=false;
                break;
            
        }
        
    }
    
    /// <summary>
    /// After step three, waits 0.2 seconds to move the strip to pointFour. MoveMaskButtons then
    /// waits another 0.2 seconds before sliding the fruit grid in, 0.4 seconds in all.
    /// </summary>
    public void MaskStepDone(){
        if(thirdStepDone){
            Invoke("MoveMaskButtons", 0.2f);
        }
    }
    void MoveMaskButtons(){
        
        mainButtons.transform.localPosition=pointThree;
        mainButtons.GetComponent<TweenPosition>().from=pointThree;
        mainButtons.GetComponent<TweenPosition>().to=pointFour;
        mainButtons.GetComponent<TweenPosition>().ResetToBeginning();
        mainButtons.GetComponent<TweenPosition>().PlayForward();
        // The side list is put back at its start position with a zero clip offset, so it opens
        // scrolled to the beginning.
        sideScroll.transform.localPosition=new Vector3(-220, 5, 0);
        sideScroll.GetComponent<UIPanel>().clipOffset=new Vector2(0, 0);
        gridImage.GetComponent<TweenPosition>().PlayForward();
        Invoke("ShowFruits", 0.2f);
    }
    /// <summary>
    /// A daily-locked fruit shows the daily message and a locked one opens the store; if both flags
    /// are set, both happen. Otherwise the fruit image is loaded from SpaScene/eyeFruit/ plus
    /// imageName into both the moving sample and the still-hidden eye item, and blinking stops.
    /// </summary>
    public void EyeFruitClick(GameObject item){
        Decoration data=item.GetComponent<Decoration>();
        
        bool isDailyLocked=data.isDailyLocked;
        bool isLocked=data.isLocked;
        bool canDisplay=true;
        
        if(isDailyLocked){
            canDisplay=false;
            DailyBonus.Instance.showPlayDailyMessage();
        }
        
        if(isLocked){
            canDisplay=false;
            Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.StoreScene);
        }
        
        if(canDisplay){
            itemEyeFruit.SetActive(false);
            itemEyeFruit.GetComponent<TweenScale>().ResetToBeginning();
            sampleEyeFruit.SetActive(true);
            string path="SpaScene/eyeFruit/" + data.imageName;
            Texture2D image=Resources.Load(path) as Texture2D;
            sampleEyeFruit.GetComponent<UITexture>().mainTexture=image;
            sampleEyeFruit.GetComponent<TweenPosition>().PlayForward();
            itemEyeFruit.GetComponent<UITexture>().mainTexture=image;
            itemEyeFruit.GetComponent<UITexture>().MakePixelPerfect();
            SetBlinking(true);
        }
    }
    /// <summary>
    /// Swaps the sample for the placed eye fruit, resets the sample tween so a later pick can play
    /// it again, and shows the Next button.
    /// </summary>
    public void SetEyeFruit(){
        itemEyeFruit.SetActive(true);
        sampleEyeFruit.SetActive(false);
        sampleEyeFruit.GetComponent<TweenPosition>().ResetToBeginning();
        btnNext.SetActive(true);
    }
    public void ButtonScrollingDone(){
        // While either shower is still pending, restart the shower's scale tween once the buttons
        // finish scrolling.
        if(!firstShowerDone || !secondShowerDone){
            shower.GetComponent<TweenScale>().enabled=true;
            shower.GetComponent<TweenScale>().enabled=true;
        }
    }
    
    public void BtnNextClick(){
        // Resets the tools, tells GameManager the spa is off, then pushes the makeup scene.
        ResetScene();
        Singleton<GameManager>.Instance.SpaSceneAtivated(false);
        Singleton<MenuManager>.Instance.PushMenu(GameManager.GameState.MakeUpScene);
    }
    public void FirstShowerDone(){
        // Clearing disableShower makes the next shower release run the switch-off branch in
        // ItemReleased; the soap tween then restarts.
        firstShowerDone=true;
        disableShower=false;
        AudioSource.PlayClipAtPoint(sSoap, Vector3.one);
        soap.GetComponent<TweenScale>().enabled=true;
    }
    public bool IsFirstShowerDone(){
        return firstShowerDone;
    }
    public void SecondShowerDone(){
        // The guard makes repeat calls do nothing, so the towel, sound and bubble stop happen
        // once, until ResetScene or SetUI clears the flag.
        if(!secondShowerDone){
            secondShowerDone=true;
            disableShower=false;
            towel.SetActive(true);
            ShowBubbleParticles(false);
            AudioSource.PlayClipAtPoint(audioArray[UnityEngine.Random.Range(0, audioArray.Length)], Vector3.one);
            towel.GetComponent<TweenScale>().enabled=true;
        }
    }
    public void SoapPasted(){
        isSoapPasted=true;
        AudioSource.PlayClipAtPoint(sShower, Vector3.one);
        // Restarting the shower tween after the soap is pasted leads into the second shower.
        shower.GetComponent<TweenScale>().enabled=true;
        
    }
    public bool GetIsSoapPasted(){
        return isSoapPasted;
    }
    void ShowFruits(){
        itemsGrid.GetComponent<TweenPosition>().PlayForward();
    }
    /// <summary>
    /// true stops the loop and hides the blink overlay at once; false restarts the loop through
    /// BlinkEye.
    /// </summary>
    public void SetBlinking(bool shouldStop){
        stopBlinking=shouldStop;
        
        if(stopBlinking){
            StopBlinking();
        }else{
            BlinkEye();
        }
    }
}
