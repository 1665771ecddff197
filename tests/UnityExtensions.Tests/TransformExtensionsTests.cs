/*
 * Checks the transform extensions on a Root, Arm, Hand chain built in the constructor; xUnit makes
 * a new instance for each test, so each test starts from a fresh chain.
 */
using Moon;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static UnityExtensions.Tests.MatrixExtensionsTests;

namespace UnityExtensions.Tests
{
    /// <summary>
    /// Shared with the scene tests as a component type to search for.
    /// </summary>
    public class Marker : Component { }

    public class TransformExtensionsTests
    {
        readonly GameObject _root = new("Root"), _arm = new("Arm"), _hand = new("Hand");

        public TransformExtensionsTests()
        {
            _arm.transform.parent = _root.transform;
            _hand.transform.parent = _arm.transform;
        }

        [Fact]
        public void FullNames()
        {
            SceneManager.MoveGameObjectToScene(_root, SceneManager.CreateScene("Main"));

            Assert.Equal("Root/Arm/Hand", _hand.transform.FullName());
            Assert.Equal("Root/Arm", _arm.FullName());
            Assert.Equal("Root/Arm/Hand", _hand.AddComponent<Marker>().FullName());
            Assert.Equal("Main:Root/Arm/Hand", _hand.transform.FullNameWithScene());
        }

        [Fact]
        public void TransformAndInverseTransformRotation()
        {
            _root.transform.rotation = QuarterTurnY;
            var quarterTurnX = new Quaternion(0.70710678f, 0f, 0f, 0.70710678f);

            // Arm's local rotation is identity, so its world rotation is QuarterTurnY; times
            // quarterTurnX with s = 0.70710678 gives x = s·s = 0.5, y = 0.5, z = -0.5, w = 0.5.
            var world = _arm.transform.TransformRotation(quarterTurnX);

            Near(new Quaternion(0.5f, 0.5f, -0.5f, 0.5f), world);
            Near(quarterTurnX, _arm.transform.InverseTransformRotation(world));
        }

        [Fact]
        public void FromLocalMatrixAndFromMatrix()
        {
            _root.transform.localPosition = new Vector3(10f, 0f, 0f);
            _root.transform.localRotation = new Quaternion(0.70710678f, 0f, 0f, 0.70710678f);

            _arm.transform.FromLocalMatrix(Trs);
            Near(new Vector3(5f, 6f, 7f), _arm.transform.localPosition);
            Near(QuarterTurnY, _arm.transform.localRotation);
            Near(new Vector3(2f, 3f, 4f), _arm.transform.localScale);

            // Runs after Arm gets its pose, so Hand's world values must account for Arm's new
            // local pose under the moved and rotated Root.
            _hand.transform.FromMatrix(Trs);
            Near(new Vector3(5f, 6f, 7f), _hand.transform.position);
            Near(QuarterTurnY, _hand.transform.rotation);
            Near(new Vector3(2f, 3f, 4f), _hand.transform.localScale);
        }

        [Fact]
        public void IsAncestorOf()
        {
            Assert.True(_root.transform.IsAncestorOf(_hand.transform));
            // A transform is not its own ancestor.
            Assert.False(_hand.transform.IsAncestorOf(_hand.transform));
            Assert.False(_hand.transform.IsAncestorOf(_arm.transform));
        }
    }
}
