/*
 * Plain holder for a text, a number and an object result.
 */
using System;

namespace asiakashallinta {
    public class Hakuluokka {

        public String Teksti;
        public int Luku;
        public object Olio;

        public Hakuluokka() {
            
        }
    }
}
