/*
 * Runs the extension methods on small hand-built data and prints each result: stretching an
 * animation curve and merging key times, naming a nested transform with its scene, counting
 * transforms under an inactive branch, and ordering items by their dependencies.
 */
using System;
using System.Collections.Generic;
using Moon;
using Moon.Extensions;
using seldaNo.extensions;
using UnityEngine;
using UnityEngine.SceneManagement;

var curve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 0f, 0f), new Keyframe(2f, 0f, 0f, 0f));
Console.WriteLine($"duration: {curve.CurveDuration()}");
// Keys at 0, 1 and 2 are moved to start at 1 and scaled to last 4, so they land at 1, 3 and 5.
curve.SetCurveDuration(1f, 4f);
Console.WriteLine($"after SetCurveDuration(1, 4): {curve.CurveDuration()}, keys at {string.Join(", ", Array.ConvertAll(curve.keys, k => k.time))}");

var other = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(3f, 1f, 0f, 0f));
Console.WriteLine($"unique key times: {string.Join(", ", AnimationCurveExtensions.GetUniqueKeyframeTimes(curve, other))}");

var scene = SceneManager.CreateScene("Main");
var root = new GameObject("Root");
var arm = new GameObject("Arm");
var hand = new GameObject("Hand");
arm.transform.parent = root.transform;
hand.transform.parent = arm.transform;
SceneManager.MoveGameObjectToScene(root, scene);
Console.WriteLine($"full name: {hand.transform.FullNameWithScene()}");

arm.SetActive(false);
// Arm is inactive, so this mode skips it and Hand below it and counts only Root's Transform; the
// next line counts all three.
Console.WriteLine($"transforms, ExcludeInactive: {scene.GetComponentsInChildren<Transform>().Count}");
Console.WriteLine($"transforms, IncludeInactive: {scene.GetComponentsInChildren<Transform>(SceneExtension.GetComponentMode.IncludeInactive).Count}");

var dependencies = new Dictionary<string, string[]> { ["a"] = new[] { "b" }, ["b"] = new[] { "c" }, ["c"] = new string[0] };
var sorted = new[] { "a", "b", "c" }.TopologicalSort(x => dependencies[x]);
Console.WriteLine($"topological order: {string.Join(", ", sorted)}");
