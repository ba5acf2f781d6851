using System;
using System.IO;
using UnityEngine;
using Xunit;

// The stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example on a clean stand-in, its saved values in a file of its own.</summary>
public abstract class Prova : IDisposable
{
	readonly string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt");

	protected Prova()
	{
		Riavvia();
	}
	public void Dispose() => File.Delete(file);

	/// <summary>A new start of the game that reads the saved values back.</summary>
	protected void Riavvia()
	{
		Engine.Reset(file);
		Host.Avvia();
	}
	protected static void Esegui(params string[] righe)
	{
		foreach (var riga in righe)
		{
			Host.Esegui(riga);
		}
	}
	protected static bool Attivo(string nome) => GameObject.Find(nome) != null;
	protected static Vector3 Posizione(string nome) => GameObject.Find(nome).transform.position;
	protected static void Livello(int n) => Esegui("call fade CurrentLevelChange " + n, "call fade FadeTo Livello" + n, "frames 30");
}
