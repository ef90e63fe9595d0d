/*
 * Easing curves built on the smoothstep polynomial, plus quadratic Bezier helpers and a numeric
 * integral; the multi-phase curves rescale t into each phase.
 */
using System;
using UnityEngine;

public class InterpolateUtils
{

	public static float SmoothStepBase(float t)
	{
		// Equals 3t^2 - 2t^3, which gives 0, 0.5 and 1 at t = 0, 0.5 and 1.
		return t * t * (3 - 2 * t);
	}

	public static float HalfSmoothStep(float t)
	{
		// Uses the upper half of the curve, doubled: t = 0 gives 1 and t = 1 gives 2.
		return SmoothStepBase((0.5f + (t * 0.5f))) * 2;
	}

	public static float SuperHalfSmoothStep(float t)
	{
		return SmoothStepBase(SmoothStepBase(0.5f + (t * 0.5f))) * 2;
	}

	public static float DoubleSmoothStep(float t, float mid)
	{
		// Rises from 0 to 1 over [0, mid], then falls back to 0 by t = 1; with mid 0.25, t = 0.125
		// gives 0.5.
		if(t <= mid)
		{
			return SmoothStepBase(t / mid);
		}
		else
		{
			return 1 - SmoothStepBase((t - mid) / (1 - mid));
		}
	}

	public static float QuadrupleSmoothStep(float t, float mid, float submid1, float submid2, float secondScaling)
	{
		if(t <= mid)
		{
			return DoubleSmoothStep(t / mid, submid1);
		}
		else
		{
			float afterMid = 1 - mid;
			return secondScaling * DoubleSmoothStep((t - mid) / afterMid, submid2);
		}
	}

	public static float TripleSmoothStep(float t, float mid1, float mid2, float bottom)
	{
		if(t <= mid1)
		{
			return SmoothStepBase(t / mid1);
		}
		else if(t <= mid2)
		{
			// Falls from 1 at mid1 to bottom at mid2, and the last branch then goes from bottom to
			// 0.
			return 1 - (1 - bottom) * SmoothStepBase((t - mid1) / (mid2 - mid1));
		}
		else
		{
			return bottom + (-bottom) * SmoothStepBase((t - mid2) / (1 - mid2));
		}
	}

	public static Vector3 GetAdjustedBezierMidpoint(Vector3 p1, Vector3 p2, Vector3 p3)
	{
		// Makes the curve pass through p2 at t = 0.5, because B(0.5) = 0.25p1 + 0.5c + 0.25p3.
		return 2 * p2 - (p1 + p3) * 0.5f;
	}

	public static Vector3 CalculateBezier(Vector3 p1, Vector3 p2, Vector3 p3, float t)
	{
		float nt = 1 - t;
		return ((nt * nt) * p1) + ((2 * nt * t) * p2) + (t * t * p3);
	}

	public static Pair<Vector3, Vector3> GetMatchingMidpoints(UnityEngine.Vector3 p1, UnityEngine.Vector3 p2, UnityEngine.Vector3 p3)
	{
		var diff = (p3 - p1) * (1.0f / 4);
		return new Pair<Vector3, Vector3>(p2 + diff, p2 - diff);
	}

	public static Vector3 GetMatchingSecondMidpoint(Vector2 p1, Vector2 pm1, Vector2 p2, Vector2 p3)
	{
		return (Vector3)((2 * p2 - pm1));
	}

	public static float ApproximateIntegral(Func<float, float> f, float T1, float T2)
	{
		float delta = 0.005f;
		float end = T2 - delta, integral = 0;
		float t = T1 + delta;
		// Applies the midpoint rule with a step of 0.01, then adds the leftover strip. For [0,
		// 0.025] the result is (f(0.005) + f(0.015)) times 0.01, plus 0.005 times f(0.0225).
		for(; t <= end; t += 2 * delta)
		{
			integral += f(t);
		}
		integral *= 2 * delta;
		t -= delta;
		end = T2 - t;
		integral += end * f(t + end / 2);
		return integral;
	}
}
