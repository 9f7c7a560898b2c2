Use Perso
