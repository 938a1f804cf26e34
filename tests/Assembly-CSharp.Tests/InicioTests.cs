// Job F1: the start program runs the game from its first scene into a battle and says what happens.
using System;
using System.IO;
using Xunit;

public class InicioTests : Escena
{
    [Fact]
    public void F1_el_programa_juega_del_splash_a_la_victoria()
    {
        var salida = new StringWriter();
        var antes = Console.Out;
        Console.SetOut(salida);
        int codigo;
        try { codigo = Program.Main(); }
        finally { Console.SetOut(antes); }

        var texto = salida.ToString();
        Assert.Equal(0, codigo);
        Assert.Contains("The privacy pop-up is shown", texto);
        Assert.Contains("Scene loaded: Nivel1 (build index 2)", texto);
        Assert.Contains("Rival fires", texto);
        Assert.Contains("Hit: Rival life 20 ->", texto);
        Assert.Contains("Outcome: victory", texto);
        Assert.Contains("Saved: medals 1, currentlevel 2", texto);
    }
}
