/*
 * Adds nothing of its own, so it behaves exactly as EnemyBigGreen.
 */
using UnityEngine;

public class EnemyCube : EnemyBigGreen {

}
