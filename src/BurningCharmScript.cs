/*
 * Floats a charm upward while it tumbles on all three axes, then after floatingDuration seconds
 * hides it and moves it back to the luckyCharmManager object's position; each enable starts a
 * fresh timer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class BurningCharmScript : MonoBehaviour
{

    [Header("Lucky Charm Manager")]
    public GameObject luckyCharmManager;
    public float floatingSpeed;
    public float floatingDuration;

    [Header("Details")]
    public float rotatingSpeed = 2.5F;

    private void OnEnable()
    {
        StartCoroutine(FloatingDuration());           
    }



    private void FixedUpdate()
    {
        Floating();
    }

    /// <summary>
    /// Runs from FixedUpdate, where Time.deltaTime returns the fixed timestep, so both speeds are
    /// per second.
    /// </summary>
    private void Floating()
    {
        this.transform.Rotate(new Vector3(1, 1, 1), rotatingSpeed*Time.deltaTime);
        this.transform.Translate(Vector3.up * floatingSpeed * Time.deltaTime, Space.World);
    }

    private IEnumerator FloatingDuration()
    {
        yield return new WaitForSeconds(floatingDuration);
        this.gameObject.SetActive(false);
        this.transform.position = luckyCharmManager.transform.position;
    }
}
