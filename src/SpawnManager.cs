/*
 * Spawns police and SWAT units in waves sized by the player's level, in an endless coroutine
 * started in Start. Each pass reads the level once, spawns that level's wave with a one-second
 * wait before every unit, and only then reads the level again, so a level change shows up after
 * the running wave ends. Every unit appears at a random spawn point but takes the rotation of
 * spawn point 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnManager : MonoBehaviour
{
	[SerializeField]
	private PlayerLevelUpSystem playerLevelUpSystem;

	int currentLevel;

	[SerializeField]
	private GameObject police;
	[SerializeField]
	private GameObject swat;

	[SerializeField]
	private Transform[] SpwanPoints;

	private void Start()
	{
		StartCoroutine(Spawn());
	}

	IEnumerator Spawn()
	{
		while (true)
		{
			print("a");
			currentLevel = playerLevelUpSystem.level;
			// Below level 5 no case matches and nothing spawns; levels 6 to 9 spawn 2 to 5 police,
			// level 10 adds 1 SWAT, 11 spawns 6 police and 2 SWAT, and 12 spawns 7 and 3. For
			// example, level 8 spawns 4 police over 4 seconds before the level is read again.
			switch (currentLevel)
			{
				case 5:
					yield return new WaitForSeconds(1f);
					// Random.Range with int bounds excludes the upper one, so any index from 0 to
					// Length - 1 can come up; SpwanPoints needs at least one entry.
					Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					break;

				case 6:
					for (int i = 0; i < 2; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 7:
					for (int i = 0; i < 3; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 8:
					for (int i = 0; i < 4; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 9:
					for (int i = 0; i < 5; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 10:
					for (int i = 0; i < 5; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					for (int i = 0; i < 1; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(swat, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 11:
					for (int i = 0; i < 6; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					for (int i = 0; i < 2; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(swat, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;

				case 12:
					for (int i = 0; i < 7; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					for (int i = 0; i < 3; i++)
					{
						yield return new WaitForSeconds(1f);
						Instantiate(swat, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
					}
					break;
			}

			// Level 12 is not above 12, so it gets only its case; every level from 13 up gets 7
			// police and then 5 SWAT, 12 seconds per wave.
			if (currentLevel > 12)
			{
				for (int i = 0; i < 7; i++)
				{
					yield return new WaitForSeconds(1f);
					Instantiate(police, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
				}
				for (int i = 0; i < 5; i++)
				{
					yield return new WaitForSeconds(1f);
					Instantiate(swat, SpwanPoints[Random.Range(0, SpwanPoints.Length)].position, SpwanPoints[0].rotation);
				}
			}

			// Gives the frame back each time round, so a level with no wave does not hang the game.
			yield return null;
		}
	}
}
