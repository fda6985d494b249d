using MyMath = SolriRel.MyMath;
using UnityEngine;
using Xunit;

// MyMath where game values and judgments rest on it: item attack values are rounded halves away from
// zero ((int)MyMath.Rounding(x, 0) in NGCItemWeapon/NGCItemArmor), an area skill hits a target inside its
// angle (BSJudge.JudgeArea), and a projectile or knocked-down unit turns with transform.Rotate(Vector3.up,
// GetAngleYFromDirectionToDirection(forward, dir)) to face dir.
public class MyMathTests
{
	[Fact]
	public void Rounding_HalvesGoAwayFromZero()
	{
		Assert.Equal(3, (int)MyMath.Rounding(2.5f, 0));
		Assert.Equal(4, (int)MyMath.Rounding(3.5f, 0));
		Assert.Equal(2, (int)MyMath.Rounding(2.49f, 0));
		Assert.Equal(-3, (int)MyMath.Rounding(-2.5f, 0));
	}

	[Fact]
	public void AngleY_RotatesForwardOntoTheDirection()
	{
		Vector3[] dirs = { new Vector3(1, 0, 0), new Vector3(-1, 0, 1), new Vector3(0, 0, -1), new Vector3(-3, 0, -4) };
		foreach (Vector3 dir in dirs)
		{
			float angle = MyMath.GetAngleYFromDirectionToDirection(Vector3.forward, dir);
			Vector3 turned = Quaternion.Euler(0, angle, 0) * Vector3.forward;
			Vector3 want = dir.normalized;
			Assert.True(Mathf.Abs(turned.x - want.x) < 1e-4f && Mathf.Abs(turned.z - want.z) < 1e-4f, dir + " -> " + turned);
		}
		Assert.Equal(90f, MyMath.GetAngleYFromDirectionToDirection(Vector3.forward, Vector3.right), 3);
	}

	[Fact]
	public void AngleToTarget_IsMeasuredFromTheLookDirection()
	{
		GameObject src = new GameObject("src");
		GameObject target = new GameObject("target");
		src.transform.position = new Vector3(1, 0, 1);
		src.transform.rotation = Quaternion.Euler(0, 90, 0);          // looks along +x
		target.transform.position = new Vector3(2, 0, 2);              // 45 degrees off to the left

		Assert.Equal(45f, MyMath.GetAngleFromObjectLookToOjbect(src.transform, target.transform), 3);

		target.transform.position = new Vector3(0, 0, 1);              // behind
		Assert.Equal(180f, MyMath.GetAngleFromObjectLookToOjbect(src.transform, target.transform), 3);
	}
}
