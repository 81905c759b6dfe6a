/*
 * Checks the props and cameras of the level scene once the truck is free. The constructor starts
 * level 0 and waits 6.1 seconds, past the release and the handover to the follow camera. Each test
 * therefore begins with a dynamic truck that the push command can move. Triggers are fired by
 * sending their handler names with the truck's name as the command arguments, and hits are counted
 * from the captured log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PropTests : GameTest
{
    readonly GameObject truck;

    public PropTests()
    {
        truck = StartLevel();
        Run("wait 6.1");
    }

    /// <summary>
    /// Compares the eye's forward vector with the unit direction to the point, within 0.01.
    /// </summary>
    static void Looks(Transform eye, Vector3 point) => Near((point - eye.position).normalized, eye.rotation * Vector3.forward, 0.01f);

    [Fact]
    public void TheCameraBacksOffWithSpeedAndLooksAhead()
    {
        var cam = Find("MainCamera").transform;
        Run($"push {truck.name} 20 0", "wait 0.1");
        var at = truck.transform.position;
        // At speed 20 the camera drops 12 units back in x from its resting offset of (0, 3, -15),
        // and aims 23 units ahead at z 0.
        Near(at + new Vector3(-12, 3, -15), cam.position);
        Looks(cam, new Vector3(at.x + 23, at.y, 0));
    }

    [Fact]
    public void CameraTriggersSetTheDistanceOnceAndStopOrFinishFreezeIt()
    {
        var cam = Find("MainCamera").transform;
        // The circle trigger moves the camera to z -26 and disables its own collider.
        Run($"push {truck.name} 10 0", $"CircleTrigger OnTriggerEnter2D {truck.name}", "wait 5");
        Assert.False(Get<Collider2D>("CircleTrigger").enabled);
        Assert.Equal(-26, cam.position.z, 1);
        // The normal trigger returns z to -16. The repeated circle call changes nothing, so only
        // two of the three calls log a hit.
        Run($"NormalTrigger OnTriggerEnter2D {truck.name}", "wait 5", $"CircleTrigger OnTriggerEnter2D {truck.name}", "wait 5");
        Assert.Equal(-16, cam.position.z, 1);
        Assert.Equal(2, log.FindAll(" hits cam trigger  ".Equals).Count);

        Run("GameManager LevelComplete", "wait 3");
        // Three seconds after completion the camera z is between -1 and 0. StopCam then holds its
        // position fixed.
        Assert.InRange(cam.position.z, -1, 0);
        Run("MainCamera StopCam");
        var stopped = cam.position;
        Run("wait 1");
        Assert.Equal(stopped, cam.position);
    }

    [Fact]
    public void FollowCameraAimsAheadOnlyAboveFiveUnitsASecond()
    {
        // Created inactive at (0, 0, -10) so the fields are set before the component starts.
        var eye = Scenes.Make("FollowCam", null, 0, 0, -10);
        eye.SetActive(false);
        var follow = Scenes.Add<FollowCamera>(eye, "target", truck, "offset", new Vector3(0, 0, -10), "_car", truck.GetComponent<TruckController>());
        eye.SetActive(true);
        Run($"push {truck.name} 4 0", "wait 0.5");
        Assert.Equal(0, follow.angleOffset.x);
        // Speed 4 leaves angleOffset at 0. Speed 20 sets it to -8 and aims 13 ahead and 3 below
        // the camera's position less its offset.
        Run($"push {truck.name} 20 0", "wait 0.5");
        Assert.Equal(-8, follow.angleOffset.x, 3);
        var aim = eye.transform.position - follow.offset;
        Looks(eye.transform, new Vector3(aim.x + 13, aim.y - 3, 0));
    }

    [Fact]
    public void TheStuntButtonWorksOnlyInTheAirAndAFullTurnIsCounted()
    {
        var stunt = Get<Button>("Stunt");
        // Touching ground disables the stunt button, and leaving ground enables it.
        Run($"{truck.name} OnCollisionEnter2D", "wait 0.05");
        Assert.False(stunt.enabled);
        Run($"{truck.name} OnCollisionExit2D", "wait 0.05");
        Assert.True(stunt.enabled);
        Assert.DoesNotContain(log, l => l.Contains("flip completed"));
        // The first five angles make one full turn one way and the next five a full turn the other
        // way, giving two flips. The final 270 is partial.
        Turn(90, 180, 270, 359.7f, 0, 0, 270, 180, 90, 0, 270);
        Assert.Equal(2, log.FindAll(l => l.Contains("flip completed")).Count);
        Run($"{truck.name} OnCollisionEnter2D", "wait 0.05", $"{truck.name} OnCollisionExit2D");
        // After a landing and a new take-off, this three-quarter turn adds no flip.
        Turn(180, 90, 0);
        Assert.Equal(2, log.FindAll(l => l.Contains("flip completed")).Count);

        // While paused, ground contact no longer disables the button.
        Run("UI PauseGame", $"{truck.name} OnCollisionEnter2D", "wait 0.05");
        Assert.True(stunt.enabled);
    }

    void Turn(params float[] angles)
    {
        foreach (var z in angles)
        {
            truck.transform.eulerAngles = new Vector3(0, 0, z);
            // Each angle is held for 0.02 seconds so at least one frame observes it.
            Run("wait 0.02");
        }
    }

    [Fact]
    public void SmokeStartsOnlyForTheTrucksLayerAndStopsOnLeaving()
    {
        var smoke = truck.GetComponentInChildren<ParticleSystem>();
        // A collider from another object is ignored. Only the truck starts the smoke at 200, and
        // leaving stops it.
        Run("SmokeTrigger OnTriggerEnter2D NormalTrigger");
        Assert.Equal(0, smoke.emissionRate);
        Run($"SmokeTrigger OnTriggerEnter2D {truck.name}");
        Assert.Equal(200, smoke.emissionRate);
        Run($"SmokeTrigger OnTriggerExit2D {truck.name}");
        Assert.Equal(0, smoke.emissionRate);
    }

    [Fact]
    public void TheRotateTriggerTurnsItsTargetOnTheFirstContactOnly()
    {
        var gate = Find("Gate").transform;
        Run($"RotateTrigger OnTriggerEnter2D {truck.name}", "wait 0.5");
        Assert.False(Get<Collider2D>("RotateTrigger").enabled);
        // The gate reaches 45 degrees after 0.5 seconds and 90 after 1.1 seconds. The disabled
        // trigger logs no second hit.
        Assert.Equal(45, gate.eulerAngles.z, 0);
        Run("wait 0.6", $"RotateTrigger OnTriggerEnter2D {truck.name}", "wait 1");
        Assert.Equal(90, gate.eulerAngles.z, 3);
        Assert.Single(log, " hits trigger  ".Equals);
    }

    [Fact]
    public void RollersAppearEveryFiveSecondsWhileActivatedAndSpinByTheirSpeed()
    {
        var spawner = Find("Rollers").transform;
        // At 6.1 seconds one roller sits at the spawner, spinning with negative angular velocity.
        Assert.Equal(1, spawner.childCount);
        var roller = Find("Roller(Clone)");
        Near(spawner.position, roller.transform.position);
        Assert.True(roller.GetComponent<Rigidbody2D>().angularVelocity < 0);
        Run("wait 3.8");
        Assert.Equal(1, spawner.childCount);
        Run("wait 0.2");
        // The second roller appears between 9.9 and 10.1 seconds. Once deactivated, ten more
        // seconds add none.
        Assert.Equal(2, spawner.childCount);
        Get<RollersCreator>("Rollers").activated = false;
        Run("wait 10");
        Assert.Equal(2, spawner.childCount);
    }

    [Fact]
    public void RotateTurnsAboutItsAxisOrSpinsItsYEachFrame()
    {
        var windmill = Find("Windmill");
        float z = windmill.transform.localEulerAngles.z;
        Run("wait 1");
        // The windmill turns 90 degrees a second about z. With isRotate and speed 1, y reads 30
        // after half a second.
        Assert.Equal((z + 90) % 360, windmill.transform.localEulerAngles.z, 1);
        var spin = windmill.GetComponent<Rotate>();
        spin.isRotate = true;
        spin.speed = 1;
        Run("wait 0.5");
        Assert.Equal(30, windmill.transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void ArrowPanelsScrollTheirMaterialByTimeInTheChosenDirection()
    {
        var materials = Get<Renderer>("ArrowPanel").materials;
        var arrows = Get<ArrowPanelAnimation>("ArrowPanel");
        Run("wait 0.02");
        // Only the second material scrolls, by Time.time in x. ToLeft negates it, and front with
        // backward moves the offset into y.
        Assert.Equal(Time.time, materials[1].mainTextureOffset.x);
        Assert.Equal(0, materials[0].mainTextureOffset.x);
        arrows.ToLeft = true;
        Run("wait 0.02");
        Assert.Equal(-Time.time, materials[1].mainTextureOffset.x);
        arrows.front = arrows.backward = true;
        Run("wait 0.02");
        Assert.Equal(-Time.time, materials[1].mainTextureOffset.y);
    }

    [Fact]
    public void TheWheelGetsItsTorqueAtStart()
    {
        // The wheel's motor torque reads 100 once the level has started.
        Assert.Equal(100, Get<WheelCollider>("Wheel").motorTorque);
    }
}
