/*
 * Holds only a chopper's health, as a plain public number.
 */
using UnityEngine;

public class Choppergun : MonoBehaviour
{
    public int Health;
}
