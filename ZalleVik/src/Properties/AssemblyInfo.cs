// Lets the tests (assembly Tests) reach the program's internal classes.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Tests")]
