/*
 * Produces a smoothly changing random value of roughly -1 to 1 per call by walking a random start
 * point diagonally through Perlin noise.
 */
using System;
using UnityEngine;

class Noise
{
    private Vector2 seed;
    float speed;

    public Noise(float speed)
    {
        this.seed = new Vector2(UnityEngine.Random.value, UnityEngine.Random.value);
        this.speed = speed;
    }

    public float Update()
    {
        // Both coordinates advance by speed * deltaTime, so a speed of 0 returns the same value on
        // each call.
        this.seed += (Vector2.one * speed) * Time.deltaTime;
        return Mathf.PerlinNoise(seed.x, seed.y) * 2.0f - 1.0f;
    }
}
