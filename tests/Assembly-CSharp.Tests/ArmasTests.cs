// Job C5 (weapons) and issue 4's gap 1 (the poison dart), each played in a level 1 battle.
using UnityEngine;
using Xunit;

public class ArmasTests : Escena
{
    [Fact]
    public void C5_el_dardo_envenena_y_el_rival_pierde_vida_en_su_siguiente_disparo()
    {
        var n = Combate.Nivel(x =>
        {
            x.cerdos[0].veneno = Escenas.Municion("Veneno");
            x.cerdos[0].veneno.AddComponent<DardoVeneno>();
        });
        var cerdo = n.cerdos[0];
        var rival = n.enemigos[0];
        Combate.Lanzar(n, cerdo, rival.transform.position, b => b.SetVeneno());
        Assert.Equal(2, cerdo.venenoamount);
        Assert.True(Combate.Hasta(() => rival.envenenado, 5));
        Assert.Equal(20f, rival.vida);
        Assert.True(n.turnos.corrutinaOn);

        Combate.DisparaRival(rival);
        Assert.Equal(15f, rival.vida);
    }
}
