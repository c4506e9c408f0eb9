/*
 * Computes points and first and second derivatives of cubic Bezier curves, and builds the curve a
 * path takes through a tile: from the midpoint with the previous tile to the midpoint with the
 * next, both inner control points pulled toward the current tile's centre.
 */
using UnityEngine;

public class Bezier {
	
	
	public static Vector3 CalculateBezierPoint(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3)
	{
		float beforeTime = 1 - t;
		
		float timeSquared = t*t;
		float beforeTimeSquared = beforeTime*beforeTime;
		
		float beforeTimeCubed = beforeTimeSquared * beforeTime;
		float timeCubed = timeSquared * t;
		
		Vector3 ret;
		
		
		// Bernstein weights (1-t)^3, 3(1-t)^2 t, 3(1-t) t^2 and t^3 add up to 1, so t = 0 returns
		// p0 and t = 1 returns p3.
		ret = beforeTimeCubed * p0;

		ret += 3 * beforeTimeSquared * t * p1;
		
		ret += 3 * beforeTime * timeSquared * p2;
		
		ret += timeCubed * p3;

		return ret;
	}
	
	
	public static Vector3 GetDerivate(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
		
		float timeSquared = t*t;
		
		// Each factor is the t-derivative of the matching weight; at t = 0 the sum reduces to 3(p1
		// - p0).
		float factor0 = -3 + 6 * t - 3 * timeSquared;  
		float factor1 = 3 - 12 * t + 9 * timeSquared;
		float factor2 = 6 * t - 9 * timeSquared;
		float factor3 = 3 * timeSquared;
		
		
		
		return (p0 * factor0) + (p1 * factor1) + (p2 * factor2) + (p3 * factor3);
	}
	
	
	
	
	public static Vector3 GetSecondDerivate(float t, Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3) {
		
		float factor0 = 6 - 6 * t;
		float factor1 = -12 + 18 * t;
		float factor2 = 6 - 18 * t;
		float factor3 = 6 * t;
		
		
		
		return (p0 * factor0) + (p1 * factor1) + (p2 * factor2) + (p3 * factor3);
	}
	
	
	public static Curve GetCurve(Curve curve, InfluenceBehaviour influenceBehaviour, Vector3 lastTilePos, Vector3 currentTilePos, Vector3 nextTilePos, bool movingForward)
	{
		Vector3 endPos = (currentTilePos + nextTilePos) / 2;
		
		Vector3 startPos = (lastTilePos + currentTilePos) / 2;
		
		Vector3 middlePos = currentTilePos;
		
		curve.p0 = startPos;
		curve.p3 = endPos;
		
		// A larger factor pulls the inner points nearer the centre: with start (0,0,0) and centre
		// (2,0,0), factor 2 puts p1 at x = 4/3, factor 5 at x = 10/6.
		float factor = movingForward ? 2 : 5;
		
		curve.p1 = (startPos + middlePos*factor) / (factor+1);
		curve.p2 = (endPos + middlePos*factor) / (factor+1);
		
		return curve;
	}
	
	public static Curve GetCurve(Curve curve, InfluenceBehaviour influenceBehaviour, GameObject lastTile, GameObject currentTile, GameObject nextTile)
	{
		// movingForward holds only when the next tile equals what GetOpposite returns for the last
		// tile.
		bool movingForward = nextTile.Equals(influenceBehaviour.GetOpposite(lastTile));
		
		return GetCurve(curve, influenceBehaviour, lastTile.transform.position, currentTile.transform.position, nextTile.transform.position, movingForward);
	}	
	
	public static Vector3 CalculateBezierPoint(float t, Curve curve)
	{
		return CalculateBezierPoint(t, curve.p0, curve.p1, curve.p2, curve.p3);
	}	
}
