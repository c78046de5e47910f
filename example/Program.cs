/*
 * Prints the menu screen, then runs each input line as a Juego command until input ends, printing
 * the new screen or the error.
 */
using System;

Juego.Iniciar();
Console.WriteLine(Juego.Pantalla());
string linea;
while ((linea = Console.ReadLine()) != null)
{
    try
    {
        Console.WriteLine(Juego.Comando(linea));
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + (e.InnerException ?? e).Message);
    }
}
