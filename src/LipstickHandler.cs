using UnityEngine;

/// <summary>
/// Lip area: the lipstick brush's tip raises the effect until LipstickPasted.
/// </summary>
public class LipstickHandler : MakeUpEffectHandler {

    protected override string BrushTag { get { return "BrushLipstick"; } }
    protected override string StepName { get { return "lipstick"; } }

    protected override void HideGesture(){
        MekeUpScene.Instance.HideLipGesture();
    }
    protected override void Completed(){
        MekeUpScene.Instance.LipstickPasted();
    }
}
