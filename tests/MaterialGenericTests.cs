/*
 * xUnit checks of MaterialGeneric running on the engine stub. They cover decal placement on a hit,
 * how each material type splits damage between durability and push, breaking when damage reaches
 * durability, and the level reload after the last MainFrame goes. Make redirects console output
 * into a per-test log so that printed messages can be asserted. All tests share the stub's static
 * scene list.
 */
using System;
using UnityEngine;
using Xunit;
using static MaterialType;

public class MaterialGenericTests
{
    /// <summary>
    /// The hit normal points along -z, which fixes the sign of both the decal offset and the push.
    /// </summary>
    RaycastHit hit = new() { point = new Vector3(1, 2, 3), normal = new Vector3(0, 0, -1) };
    System.IO.StringWriter log = new();

    MaterialGeneric Make(MaterialType type, string tag = "Untagged")
    {
        Console.SetOut(log);
        var m = new GameObject("target") { tag = tag }.AddComponent<MaterialGeneric>();
        (m.type, m.durability) = (type, 10);
        return m;
    }

    [Fact]
    public void HitLeavesDecalAndDamage()
    {
        var m = Make(destructable);
        m.decal = new GameObject("decal") { tag = "Decal", activeSelf = false };
        m.applyDamage(3, hit, true);
        // [^1] takes the newest match, because the static scene also holds the inactive template
        // and decals from earlier tests.
        var copy = GameObject.FindGameObjectsWithTag("Decal")[^1];
        Assert.True(copy.activeSelf);
        Assert.Same(m.transform, copy.transform.parent);
        // The expected position lies 0.01 off the point along the normal: z = 3 + 0.01 × -1 =
        // 2.99.
        Assert.Equal("(1, 2, 2.99)", copy.transform.position.ToString());
        m.decal = null;
        m.applyDamage(3, hit, true);
        Assert.Contains("Decal object is missed! Check: target", log.ToString());
    }

    /// <summary>
    /// With durability 10 and a hit of 3, destructable types drop to 7 and reactive types get a
    /// push of 30. The later call without a hit takes 3 more from the destructable types only.
    /// </summary>
    [Theory]
    [InlineData(basic, 10, 0, 10)]
    [InlineData(destructable, 7, 0, 4)]
    [InlineData(reactive, 10, 30, 10)]
    [InlineData(reactive_destructable, 7, 30, 4)]
    public void MaterialTypes(MaterialType type, float afterHit, float push, float afterDamage)
    {
        var m = Make(type);
        var body = m.gameObject.AddComponent<Rigidbody>();
        m.applyDamage(3, hit, false);
        // A push of +30 against a normal of -1 means the force points into the surface.
        Assert.Equal((afterHit, push), (m.durability, body.force.z));
        m.applyDamage(3);
        Assert.Equal(afterDamage, m.durability);
    }

    [Fact]
    public void EqualHitBreaksAfterIncrease()
    {
        var m = Make(destructable);
        (m.myAudio, m.wreck, m.transform.parent) = (new AudioClip { name = "crash" }, new GameObject("wreck") { tag = "Wreck", activeSelf = false }, new GameObject("parent").transform);
        // Raising durability to 11 lets the hit of 10 leave the target standing, and the next hit
        // of 1 then breaks it.
        m.incDurability(1);
        m.applyDamage(10);
        Assert.True(m.gameObject);
        m.applyDamage(1);
        Assert.True(GameObject.FindGameObjectsWithTag("Wreck")[^1].activeSelf);
        Assert.Contains("Played crash", log.ToString());
        // Breaking is expected to destroy the parent object as well.
        Assert.False(m.transform.parent.gameObject);
        // A fresh target at 10 must break on a single hit of 10.
        m = Make(destructable);
        m.applyDamage(10);
        Assert.False(m.gameObject);
    }

    [Fact]
    public void LastMainFrameReloadsLevel()
    {
        MaterialGeneric first = Make(destructable, "MainFrame"), last = Make(destructable, "MainFrame");
        first.hud1 = last.hud1 = new GameObject("hud").AddComponent<GUIText>();
        // The motor is added after both MainFrame targets so that its Awake, which runs inside
        // AddComponent, counts them.
        new GameObject("player").AddComponent<CharacterMotor>();
        first.applyDamage(10);
        // Two were counted and one was destroyed, so the shared HUD reads 1 left.
        Assert.Equal("1 left to destroy", first.hud1.text);
        Assert.False(first.gameObject);
        last.applyDamage(10);
        // Destroying the last MainFrame is expected to load level 0.
        Assert.Contains("Loaded level 0", log.ToString());
    }
}
