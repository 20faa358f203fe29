// Sums the 15 taps at SampleOffsets (slots 0-14) weighted by SampleWeights (slots 15-29).
uniform vec4 ps_uniforms_vec4[30];
uniform sampler2D TextureSampler;
varying vec4 vTexCoord0;

void main()
{
    vec4 c = vec4(0.0);
    for (int i = 0; i < 15; i++)
    {
        c += texture2D(TextureSampler, vTexCoord0.xy + ps_uniforms_vec4[i].xy) * ps_uniforms_vec4[i + 15].x;
    }
    gl_FragColor = c;
}
