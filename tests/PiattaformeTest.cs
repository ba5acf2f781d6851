/*
 * Tests level 1's platforms: a moving platform, a point-to-point one, a falling one, one going up
 * and down, and a pincer. The constructor loads level 1 before each test, and X and Y read an
 * object's position by name. Most checks compare the player's position with the platform's to show
 * that a touched platform carries the player.
 */
using System;
using Xunit;

public class PiattaformeTest : Prova
{
	public PiattaformeTest()
	{
		Livello(1);
	}

	static float X(string nome) => Posizione(nome).x;
	static float Y(string nome) => Posizione(nome).y;

	[Fact]
	public void LaPiattaformaMobileParteSoloConLaMappaSopraEPortaIlGiocatore()
	{
		// With the ceiling moved away to (0, 10), the platform stays at x 10 even while the player
		// touches it.
		Esegui("move Soffitto 0 10", "move Gamer 10 1", "touch Gamer MovingPlatform", "frames 10", "leave Gamer MovingPlatform");
		Assert.Equal(10f, X("MovingPlatform"));

		// With the ceiling above the platform, it moves 2 units in 50 frames and carries the
		// player along.
		Esegui("move Soffitto 10 2.5", "touch Gamer MovingPlatform", "frames 50");
		Assert.Equal(12f, X("MovingPlatform"), 2);
		Assert.Equal(12f, X("Gamer"), 2);
		// The right wall's edge is at 13.5: the ray of length 1 turns it at 12.5.
		Esegui("frames 50");
		Assert.Equal(11.04f, X("MovingPlatform"), 2);
		// After leaving, the player stays where the platform left it.
		Esegui("leave Gamer MovingPlatform", "frames 10");
		Assert.Equal(11.04f, X("Gamer"), 2);
	}

	[Fact]
	public void LaPiattaformaDaPuntoAPuntoVaEViene()
	{
		Esegui("move Gamer 20 1", "touch Gamer PiattaformaDapTaPt");
		// The player's offset from the platform is stored and compared after 300 frames, showing
		// the player moved with it.
		float scarto = X("Gamer") - X("PiattaformaDapTaPt"), min = 20, max = 20;
		for (int i = 0; i < 300; i++)
		{
			Esegui("frames 1");
			min = Math.Min(min, X("PiattaformaDapTaPt"));
			max = Math.Max(max, X("PiattaformaDapTaPt"));
		}
		// Over 300 frames the platform reaches about 18 and 22, two units on each side of its
		// start at 20.
		Assert.InRange(min, 17.9f, 18f);
		Assert.InRange(max, 21.9f, 22f);
		Assert.Equal(scarto, X("Gamer") - X("PiattaformaDapTaPt"), 3);
	}

	[Fact]
	public void LaPiattaformaCadenteScendeSottoIlGiocatoreERisale()
	{
		Esegui("frames 20");
		Assert.Equal(0f, Y("fallingPlatformChild"));
		Esegui("move Gamer 30 1", "touch Gamer fallingPlatform", "frames 50");
		// While touched, the child drops 2 units and the player stays 1 unit above it.
		Assert.Equal(-2f, Y("fallingPlatformChild"), 2);
		Assert.Equal(-1f, Y("Gamer"), 2);
		Esegui("frames 50", "leave Gamer fallingPlatform", "frames 100");
		// After the player leaves, the platform returns to 0, but the player remains at −2.
		Assert.Equal(0f, Y("fallingPlatformChild"));
		Assert.Equal(-2f, Y("Gamer"), 2);
	}

	[Fact]
	public void LaPiattaformaSuEGiuAspettaAOgniCapo()
	{
		Esegui("move Gamer 40 1", "touch Gamer piattSueGiu");
		float scarto = Y("Gamer") - Y("piattSueGiuChild");
		Esegui("frames 100");
		float cima = Y("piattSueGiuChild");
		// The platform reaches about 4 in 100 frames, then holds there for 30 frames before coming
		// down.
		Assert.InRange(cima, 3.9f, 4f);
		Esegui("frames 30");
		Assert.Equal(cima, Y("piattSueGiuChild"));
		Esegui("frames 70");
		Assert.InRange(Y("piattSueGiuChild"), 1f, cima - 1);
		Assert.Equal(scarto, Y("Gamer") - Y("piattSueGiuChild"), 3);
	}

	[Fact]
	public void LaPinzaSiChiudeSulGiocatoreESiRiapreQuandoScendeSotto()
	{
		Esegui("move Gamer 50 0.5", "frames 10");
		Assert.True(X("PinzaSin") > 49.5f && X("PinzaDes") < 50.5f);
		// With the player below the pincer, the jaws reopen to 49 and 51.
		Esegui("move Gamer 50 -1", "frames 1");
		Assert.Equal((49f, 51f), (X("PinzaSin"), X("PinzaDes")));
	}
}
