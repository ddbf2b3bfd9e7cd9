/*
 * Builds four damageable targets that share one HUD text and counts the MainFrame ones through a
 * player motor. It then hits each target twice and prints its state after every hit.
 */
#:project ../Scripts.csproj
using UnityEngine;
using static MaterialType;

// A scene, then hits at it.
var hud = new GameObject("HUD").AddComponent<GUIText>();
MaterialGeneric Add(string name, MaterialType type, string tag = "Untagged")
{
    var m = new GameObject(name) { tag = tag }.AddComponent<MaterialGeneric>();
    (m.type, m.durability, m.hud1, m.wreck, m.decal) = (type, 20, hud, new GameObject("wreck") { activeSelf = false }, new GameObject("decal") { activeSelf = false });
    return m;
}
MaterialGeneric[] targets = { Add("crate", destructable), Add("barrel", reactive), Add("MainFrame A", destructable, "MainFrame"), Add("MainFrame B", destructable, "MainFrame") };
targets[0].transform.parent = new GameObject("crates").transform;
// Only the barrel has a body, so each printed push is the barrel's running total.
var body = targets[1].gameObject.AddComponent<Rigidbody>();
// This must come after the targets exist. The motor's Awake runs inside AddComponent and counts
// MainFrame tags at that moment, which gives 2 here.
new GameObject("Player").AddComponent<CharacterMotor>();
// Concat visits the array twice, so each target takes two hits of 10 against its durability of 20,
// with state carried over from the first pass.
foreach (var m in targets.Concat(targets))
{
    m.applyDamage(10, new RaycastHit { normal = new Vector3(0, 0, -1) }, true);
    Console.WriteLine($"{m.gameObject.name}: durability {m.durability}, push {body.force}, HUD {hud.text}");
}
