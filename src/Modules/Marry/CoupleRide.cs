/*
 * Plays two wedding visuals for a player. cruise attaches a ride model to the player's avatar,
 * optionally on a mount, and playEffect runs a full-screen cutscene with an NPC and the couple.
 * Rides are kept one per user id in a static dictionary that getInstance fills and stop clears,
 * while the static instance field limits the cutscene to one at a time. Each step loads an asset
 * bundle asynchronously, instantiates it in the completion callback, releases the bundle and
 * chains the next load. Action keeps a rider's animation in step with its parent's.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using Proto;
using UnityEngine;

public class CoupleRide
{
    private GameObject mount;
    private GameObject model;

    private GameObject husband;
    private GameObject wife;

    private AnimatorControl husAniCon;
    private AnimatorControl wifeAniCon;

    private int type;
    private long userId;

    private GameObject parent;

    private GameObject thing;
    private GameObject map;
    private GameObject mainUI;

    private GameObject effect;

    /// <summary>
    /// One ride per user id; getInstance creates entries on demand and stop removes them.
    /// </summary>
    private static Dictionary<long, CoupleRide> dic = new Dictionary<long, CoupleRide>();

    /// <summary>
    /// Set while a cutscene runs; playEffect returns early when it is not null.
    /// </summary>
    public static CoupleRide instance;

    private int i = 0;

    public CoupleRide(long id)
    {
        userId = id;
    }

    public CoupleRide()
    {
    }

    /// <summary>
    /// Replays the ride with the type stored by the last cruise(int) call.
    /// </summary>
    public void cruise()
    {
        cruise(type);
    }

    public void cruise(int type)
    {
        this.type = type;

        // Once a mount or model has been created, the call only records the type.
        if (mount != null || model != null)
            return;

        ThingPlayer sp = ThingUtil.getThingById(userId);
        if (sp == null || sp.avatar == null)
            return;

        parent = sp.avatar;

        // Type 1 loads only the rider model onto the avatar; type 2 loads the mount first, and its
        // callback then loads the rider onto it; other types load nothing.
        if (type == 1)
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete);
        else if (type == 2)
        {
            LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("huaxhe", "mounts"), loadMountComplete);
        }
    }

    /// <summary>
    /// Restores the avatar's own children, which also destroys the mount and model, and drops this
    /// user's dictionary entry.
    /// </summary>
    public void stop()
    {
        if (parent != null)
            showBody(true);
        dic.Remove(userId);
    }

    private void loadMountComplete(LoadParam param)
    {
        mount = Object.Instantiate(param.assetbundle.Load("huaxhe", typeof(GameObject))) as GameObject;
        mount.transform.parent = parent.transform;
        mount.transform.localRotation = new Quaternion();
        mount.transform.localScale = Vector3.one;
        mount.transform.localPosition = Vector3.zero;

        // The mount starts walking; the rider's Action component copies this clip.
        mount.animation.Play("walk");
        EffectUitl.resetShader(mount.transform, false);

        LoadManager.getInstance().removeResource(param.url);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jiehun", "roles"), loadBodyComplete);
    }

    private void loadBodyComplete(LoadParam param)
    {
        model = Object.Instantiate(param.assetbundle.Load("jiehun", typeof(GameObject))) as GameObject;
        // The rider sits on the mount when one exists, else directly on the avatar; Action then
        // mirrors whichever parent's wait or walk clip.
        model.transform.parent = mount != null ? mount.transform : parent.transform;
        model.transform.localRotation = new Quaternion();
        model.transform.localScale = Vector3.one;
        model.transform.localPosition = Vector3.zero;
        model.AddComponent<Action>();
        // Hides the avatar's first two children so only the ride shows.
        showBody(false);
        LoadManager.getInstance().removeResource(param.url);
    }

    private void loadNpcComplete(LoadParam param)
    {
        GameObject g = Object.Instantiate(param.assetbundle.Load("801050021", typeof(GameObject))) as GameObject;
        g.transform.parent = effect.transform.Find("yueLao");
        g.transform.localRotation = new Quaternion();
        g.transform.localScale = Vector3.one;
        g.transform.localPosition = Vector3.zero;
        AnimatorControl ani = new AnimatorControl(g);
        ani.SetAction(0, 1, false);
        LoadManager.getInstance().removeResource(param.url);
    }

    private void loadEffectsCompleted(LoadParam param)
    {
        // Hides the scene roots found by name so only the cutscene is visible; dispose turns them
        // back on.
        thing = GameObject.Find("Thing");
        map = GameObject.Find("map");
        mainUI = GameObject.Find("mainUI");

        thing.gameObject.SetActive(false);
        map.gameObject.SetActive(false);
        mainUI.gameObject.SetActive(false);

        effect = Object.Instantiate(param.assetbundle.Load("jieHunAnimation")) as GameObject;
        effect.transform.parent = null;
        effect.transform.localScale = Vector3.one;
        effect.transform.localPosition = Vector3.zero;

        EffectUitl.resetShader(effect.transform, false);
        // Removing the cutscene camera's AudioListener leaves the scene's existing listener as the
        // only one.
        AudioListener al = effect.transform.FindChild("camAnimationGRP/Main Camera").GetComponent<AudioListener>();
        if (al != null)
            Object.Destroy(al);

        LoadManager.getInstance().removeResource(param.url);

        // The NPC and both partners load in parallel; each callback parents its model under a
        // named node of effect, so all of them need this method to have run first.
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("801050021", "npc"), loadNpcComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath(MarryUtil.getHusbandSrc(), "roles"), loadHusbandComplete);

        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("xianlv3", "roles"), loadwifeComplete);

    }

    private void loadHusbandComplete(LoadParam param)
    {
        husband = Object.Instantiate(param.assetbundle.Load(MarryUtil.getHusbandSrc(), typeof(GameObject))) as GameObject;

        husband.transform.parent = effect.transform.Find("zhuJue");
        husband.transform.localRotation = new Quaternion();
        husband.transform.localScale = Vector3.one;
        // Starts 30 units left of the node; cross1 later moves it to -40, facing 90 degrees.
        husband.transform.localPosition = new Vector3(-30, 0);

        husAniCon = new AnimatorControl(husband);
        husAniCon.SetAction(2, 1, false);
        // Timers replay the action at 155, run rotate1 at 305 to turn both partners, and run
        // cross1 at 335 to fix the husband's final pose.
        FrameTimerManager.getInstance().add(155, 1, delegate
        {
            husAniCon.SetAction(2, 1, false);
        });
        FrameTimerManager.getInstance().add(305, 1, rotate1);
        FrameTimerManager.getInstance().add(335, 1, cross1);

        LoadManager.getInstance().removeResource(param.url);
    }
    int l1 = 0;
    /// <summary>
    /// Starts both lerps, so it turns the wife too even though only the husband's callback
    /// schedules it.
    /// </summary>
    private void rotate1()
    {
        FrameTimerManager.getInstance().add(1, 30, lerp1);
        FrameTimerManager.getInstance().add(1, 30, lerp2);
    }

    /// <summary>
    /// Advances l1 on each tick with t = l1/15: at l1 = 5 the husband faces 30 degrees, and from l1
    /// = 15 on Vector3.Lerp clamps t to 1, holding 90.
    /// </summary>
    private void lerp1()
    {
        l1++;
        husband.transform.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, 90), l1 / 15f);
    }
    int l2 = 0;
    /// <summary>
    /// Mirrors lerp1 for the wife, turning toward -90 degrees.
    /// </summary>
    private void lerp2()
    {
        l2++;
        wife.transform.localEulerAngles = Vector3.Lerp(Vector3.zero, new Vector3(0, -90), l2 / 15f);
    }

    private void loadwifeComplete(LoadParam param)
    {
        wife = Object.Instantiate(param.assetbundle.Load("xianlv3", typeof(GameObject))) as GameObject;

        wife.transform.parent = effect.transform.Find("zhuJue");
        wife.transform.localRotation = new Quaternion();
        wife.transform.localScale = Vector3.one;
        // Starts 75 units right of the node; cross2 moves her to 80, facing -90, opposite the
        // husband.
        wife.transform.localPosition = new Vector3(75, 0);

        wifeAniCon = new AnimatorControl(wife);
        wifeAniCon.SetAction(2, 1, false);

        FrameTimerManager.getInstance().add(155, 1, delegate
        {
            wifeAniCon.SetAction(2, 1, false);
        });
        FrameTimerManager.getInstance().add(335, 1, cross2);
        LoadManager.getInstance().removeResource(param.url);
    }

    /// <summary>
    /// Stores msg in MarryUtil.selfData and claims instance before loading, so a second call is
    /// refused even while loading; a load error runs dispose, which releases it.
    /// </summary>
    public void playEffect(Proto80101401 msg)
    {
        if (instance != null)
            return;
        MarryUtil.selfData = msg;
        instance = this;
        LoadManager.getInstance().LoadSceneUnity3d(UrlManager.ModelPath("jieHunAnimation", "effects"), loadEffectsCompleted, null, onLoadError);
    }
    private void onLoadError(LoadRequest request)
    {
        dispose();
    }

    private void cross1()
    {
        husAniCon.SetAction(2, 1, false);
        husband.transform.localPosition = new Vector3(-40, 0);
        husband.transform.localEulerAngles = new Vector3(0, 90);
    }

    private void cross2()
    {
        wifeAniCon.SetAction(2, 1, false);
        wife.transform.localPosition = new Vector3(80, 0);
        wife.transform.localEulerAngles = new Vector3(0, -90);
    }

    private void action1()
    {
        husAniCon.SetAction(2, 1, false);
    }

    private void action2()
    {
    }

    /// <summary>
    /// Clears instance, destroys the cutscene, re-enables the hidden roots that were found, and
    /// cancels the listed frame timers.
    /// </summary>
    public void dispose()
    {
        instance = null;
        Object.Destroy(effect);
        if (thing != null)
            thing.gameObject.SetActive(true);
        if (map != null)
            map.gameObject.SetActive(true);
        if (mainUI != null)
            mainUI.gameObject.SetActive(true);
        FrameTimerManager.getInstance().remove(action1);
        FrameTimerManager.getInstance().remove(action2);
        FrameTimerManager.getInstance().remove(rotate1);
        FrameTimerManager.getInstance().remove(lerp1);
        FrameTimerManager.getInstance().remove(lerp2);
        FrameTimerManager.getInstance().remove(dispose);
    }

    /// <summary>
    /// Toggles the avatar's first two children; showing them also destroys the ride models, so a
    /// ride ends by showing the body again.
    /// </summary>
    private void showBody(bool s)
    {
        parent.transform.GetChild(0).gameObject.SetActive(s);
        parent.transform.GetChild(1).gameObject.SetActive(s);

        if (s)
        {
            if (mount != null)
                Object.Destroy(mount);
            if (model != null)
                Object.Destroy(model);
        }
    }

    /// <summary>
    /// Returns the ride for id, creating and storing one if none exists.
    /// </summary>
    public static CoupleRide getInstance(long id)
    {
        if (dic.ContainsKey(id))
            return dic[id];
        else
        {
            dic[id] = new CoupleRide(id);
            return dic[id];
        }
    }

}
/// <summary>
/// Each frame, starts the parent's wait or walk clip on this object if it is not already playing
/// it; any other parent clip leaves this object unchanged.
/// </summary>
class Action : MonoBehaviour
{
    void Update()
    {
        if (transform.parent.animation.IsPlaying("wait"))
        {
            if (!transform.animation.IsPlaying("wait"))
                transform.animation.Play("wait");
        }
        else if (transform.parent.animation.IsPlaying("walk"))
        {
            if (!transform.animation.IsPlaying("walk"))
                transform.animation.Play("walk");
        }
    }
}
