using UnityEngine;

/// <summary>
/// Eye shadow area: the eye-shadow brush's tip raises the effect until EyeshadowComplete.
/// </summary>
public class EyeShadowHandler : MakeUpEffectHandler {

    protected override string BrushTag { get { return "BrushEyeShadow"; } }
    protected override string StepName { get { return "eyeShadow"; } }

    protected override void HideGesture(){
        MekeUpScene.Instance.HideEyeShadowGesture();
    }
    protected override void Completed(){
        MekeUpScene.Instance.EyeshadowComplete();
    }
}
