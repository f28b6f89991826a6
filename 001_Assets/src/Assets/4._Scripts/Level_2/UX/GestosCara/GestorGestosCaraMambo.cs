/*
 * Gives Mambo a face-animation set based on the remaining lives and installs it through an
 * AnimatorOverrideController built in Start. LateUpdate switches the face to "normal" the first
 * time movement is reported while the face isn't locked. ManagerCara clears all eight face bools
 * and sets the requested one; asking for "dormir" re-arms that one-shot switch.
 */
using UnityEngine;

public class GestorGestosCaraMambo : MonoBehaviour {

    private Animator animador;

    public AnimationClip[] animClip1;
    public AnimationClip[] animClip2;
    public AnimationClip[] animClip3;
    public AnimationClip[] animClip4;
    public AnimationClip[] animacion;
    private bool hecho;
    /// <summary>
    /// Static, so shared by all instances and reset to false in every Start. While it is true,
    /// LateUpdate does not force the normal face.
    /// </summary>
    public static bool caraMamboBloqueada;

	void Start () {
        animador = GetComponent<Animator>();
        SetCurrentAnimation(animador);
        hecho = false;
        caraMamboBloqueada = false;
	}

    /// <summary>
    /// Public and takes any Animator, so it can be called again after vidas changes to rebuild the
    /// override.
    /// </summary>
    public void SetCurrentAnimation(Animator animator)
    {
        RuntimeAnimatorController ac = animator.runtimeAnimatorController;
        AnimatorOverrideController aoc = ac as AnimatorOverrideController;
        // Unwraps an existing override so the new one wraps the base controller instead of nesting
        // overrides.
        if (aoc != null) ac = aoc.runtimeAnimatorController; // In case ac was already an override controller
     
        AnimatorOverrideController overrides = new AnimatorOverrideController();
        overrides.runtimeAnimatorController = ac;
 
        // vidas 0 picks animClip4, 1 picks animClip3, 2 picks animClip2, and any other value (3 or
        // more, or negative) picks animClip1.
        switch (VariablesGlobales.vidas)
        {
            case 0:
                animacion = animClip4;
                break;
            case 1:
                animacion = animClip3;
                break;
            case 2:
                animacion = animClip2;
                break;

            default:
                animacion = animClip1;
                break;
        }

        // Each set needs at least eight clips in this order. The keys are clip names in the base
        // controller, and an index past the array's length throws.
        overrides["Cara Normal 1"] = animacion[0];
        overrides["Cara Dormir 1"] = animacion[1];
        overrides["Cara Alegre 1"] = animacion[2];
        overrides["Cara Agresiva 1"] = animacion[3];
        overrides["Cara Leer 1"] = animacion[4];
        overrides["Panico 1"] = animacion[5];
        overrides["Amor 1"] = animacion[6];
        overrides["Muerte 1"] = animacion[7];

        animator.runtimeAnimatorController = overrides;
    }

    void LateUpdate()
    {
        // _movement is a static flag on PlayerPcAnimationManager. hecho makes this switch fire
        // once until "dormir" clears it.
        if (PlayerPcAnimationManager._movement && !hecho && !caraMamboBloqueada)
        {
            ManagerCara("normal");
            hecho = true;
        }
    }

    void ManagerCara(string variable)
    {
        if(variable == "dormir")
        {
            hecho = false;
        }
        // Clearing all eight bools first leaves exactly one face bool true whenever variable is
        // one of them.
        animador.SetBool("normal", false);
        animador.SetBool("agresiva", false);
        animador.SetBool("alegre", false);
        animador.SetBool("dormir", false);
        animador.SetBool("leer", false);
        animador.SetBool("panico", false);
        animador.SetBool("amor", false);
        animador.SetBool("muerte", false);
        animador.SetBool(variable, true);

    }
}
